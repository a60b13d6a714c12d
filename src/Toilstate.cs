/// <summary>
/// Whether a resource or prey can be worked (gathered) right now.
/// </summary>
public enum Toilstate
{
    ToilFalse,
    ToilTrue
}
