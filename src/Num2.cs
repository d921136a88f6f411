/// <summary>
/// Adds nothing to Num; the board shows power-up counts with it.
/// </summary>
public class Num2 : Num {
}
