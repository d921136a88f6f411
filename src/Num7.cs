/// <summary>
/// Adds nothing to Num; the animal's ScoreNum prefab carries it.
/// </summary>
public class Num7 : Num {
}
