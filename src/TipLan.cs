/// <summary>
/// Language ids by name: zN is row N of the language table.
/// </summary>
public static class TipLan
{
    public const int z65 = 65;
    public const int z611 = 611;
    public const int z643 = 643;
    public const int z644 = 644;
    public const int z645 = 645;
    public const int z646 = 646;
    public const int z647 = 647;
    public const int z648 = 648;
    public const int z651 = 651;
    public const int z652 = 652;
    public const int z690 = 690;
    public const int z776 = 776;
    public const int z777 = 777;
}
