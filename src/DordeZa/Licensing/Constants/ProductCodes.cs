namespace DordeZa.Licensing.Constants
{
    public static class ProductCodes
    {
        public const string WallReinforcement = "WallReinforcement";
    }
}
