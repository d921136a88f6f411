/// <summary>
/// Adds nothing to Num; the menu shows the best score.
/// </summary>
public class Num5 : Num {
}
