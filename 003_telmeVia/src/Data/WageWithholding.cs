/*
 * Checkable tree node for a wage withholding holding IDs, a code and an amount; each new instance
 * starts checked with the flat-list rule on.
 */
namespace telmeVia.Data
{



  public class WageWithholding : CheckHierarhy
  {
    public WageWithholding() : base()
    {
        base.RuleGlobal__StartValueForIsChecked = true;
        base.RuleGlobal__UseHierarhyChildsAsFlatListIfHaveUnMarkedChild = true;
    }

    public long ID { get; set; }
    public long? ParentID { get; set; }
    public string Code1C { get; set; }
    public decimal? WithholdingAmmount { get; set; }

    
    
    
    
  }


}
