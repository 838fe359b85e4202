/*
 * Holds a service aggregate or one service inside it, with its unit, selection flag and nested
 * child services.
 */
using System.Collections.Generic;
using System.Reflection;

namespace BillAnalyserWebApp.Code.Data
{
    /// <summary>
    /// Агрегат услуг или услуга в нем.
    /// </summary>
    [Obfuscation(Exclude = true)]
    public class AggService
    {
        public long? IdAgg { get; set; }
        public long? IdService { get; set; }
        public string Name { get; set; }
        public bool IsAgg { get; set; }
        public long? IdUnit { get; set; }
        public string NameUnit { get; set; }
        public string Mask { get; set; }
        public string Dsc { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// Children are AggService objects too, so aggregates and their services form a tree.
        /// </summary>
        public List<AggService> ChildServices { get; set; }
    }
}
