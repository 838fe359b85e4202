/*
 * Groups, for one phone number and period, a tariff name with two lists of ServiceAttributes, kept
 * apart as periodical and not periodical services.
 */
using System;
using System.Collections.Generic;

namespace BillAnalyserWebApp.Code.Data
{
    [System.Reflection.Obfuscation(Exclude = true)]
    public class ListServicesInfo
    {
        public string _numberPhone;
        public DateTime _period;
        public string _nameTarif;
        public List<ServiceAttributes> _listPeriodicalServices;
        public List<ServiceAttributes> _listNotPeriodicalServices;
    }
}
