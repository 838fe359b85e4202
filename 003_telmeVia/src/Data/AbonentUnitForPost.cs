/*
 * Holds an ID, an optional parent ID and an e-mail address; the constructor sets two inherited
 * hierarchy rules.
 */
namespace telmeVia.Data
{
    public class AbonentUnitForPost : CheckHierarhy
    {
        public long ID { get; set; }
        public long? ParentID { get; set; }
        public string EMail { get; set; }

        public AbonentUnitForPost()
        {
            // Every instance gets both rule values, set in the constructor.
            base.RuleGlobal__StartValueForIsChecked = false;
            base.RuleGlobal__UseHierarhyChildsAsFlatListIfHaveUnMarkedChild = true;
        }
    }
}
