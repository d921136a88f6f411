/// <summary>
/// Adds nothing to Num; the board shows target and best score.
/// </summary>
public class Num4 : Num {
}
