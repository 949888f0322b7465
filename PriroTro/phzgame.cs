/// <summary>
/// A single integer constant, FPF1, equal to 1.
/// </summary>
public static class phzgame
{
    public const int FPF1 = 1;
}
