namespace telmeVia.Data
{
    /// <summary>
    /// Узел дерева абонентов с отметками для лимитов: группа (IsMarked) или абонент с телефоном.
    /// </summary>
    public class AbonentUnitForCompensation : CheckHierarhy
    {
        public long ID { get; set; }
        public long? ParentID { get; set; }
        public string Phone { get; set; }
        public long? IdPhone { get; set; }

        /// <summary>
        /// Отметка, полученная с сервера (телефон уже в группе лимитов).
        /// </summary>
        public bool IsInitState { get; set; }

        /// <summary>
        /// Ид связи телефона с группой лимитов (для отвязки).
        /// </summary>
        public long? CompensaionPhoneId { get; set; }

        /// <summary>
        /// Ключ узла: у абонента может быть несколько телефонов, узел - абонент с одним телефоном.
        /// </summary>
        public string IdCombined
        {
            get { return string.Format("{0}_{1}", ID, IdPhone); }
        }

        public AbonentUnitForCompensation()
        {
            base.RuleGlobal__StartValueForIsChecked = false;
            base.RuleGlobal__UseHierarhyChildsAsFlatListIfHaveUnMarkedChild = true;
        }
    }
}
