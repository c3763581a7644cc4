namespace PeldaRix
{
    /// <summary>
    /// Row counts a feature adds when the edition's row limit is asked.
    /// </summary>
    public static class AddInFeatures
    {
        public const int Evrovo = 0;
    }
}
