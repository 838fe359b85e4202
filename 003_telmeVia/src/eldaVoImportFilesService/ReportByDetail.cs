namespace telmeVia.eldaVoImportFilesService
{
    /// <summary>
    /// Сумма по одной услуге абонента в детальном отчете.
    /// </summary>
    public class ReportByDetail
    {
        /// <summary>
        /// Both values are stored as given, with no checks, so a null type or any sum is kept.
        /// </summary>
        public ReportByDetail(string serviceType, decimal serviceValue)
        {
            ServiceType = serviceType;
            ServiceValue = serviceValue;
        }

        public string ServiceType { get; set; }

        public decimal ServiceValue { get; set; }
    }
}
