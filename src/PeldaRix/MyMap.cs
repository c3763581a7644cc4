namespace PeldaRix
{
    public delegate void ReturnResult(string html);

    /// <summary>
    /// Builds the map page from the enabled data sets and hands it to whoever waits for it.
    /// </summary>
    public class MyMap
    {
        public ReturnResult ReturnResultDelegate;

        public int rowsToPlot()
        {
            return new Reporting.ReportBuilder().CountEnabledRows();
        }

        public void LoadMap(int rows)
        {
            ReturnResultDelegate(new Reporting.ReportBuilder().BuildPage(rows));
        }
    }
}
