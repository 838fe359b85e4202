using System.Collections.Generic;
using System.Collections.ObjectModel;
#if SILVERLIGHT
using System.Windows.Controls;
#endif

namespace telmeVia.Data
{
  public abstract class HierarhyObjectBase
  {
    public abstract long? ParentId { get; set; }
    public abstract bool IsSelectedData { get; set; } // Задает/получает ВИДИМЫЙ выбор объекта 
    public abstract string TextForUI { get; }

    public abstract IEnumerable<HierarhyObjectBase> GetSelectedItemsFromHierarhy();
    public abstract ObservableCollection<HierarhyObjectBase> ChildItems { get; set; } // Не IReadOnlyCollection, так как приходится менять коллекцию (удалять все)
    public abstract HierarhyObjectBase GetParent();


#if SILVERLIGHT
    public static IEnumerable<HierarhyObjectBase> GetSelectedDataObjectsFromTreeView(TreeView targetTreeView)
    {
      foreach (HierarhyObjectBase curHierarhyObjectBase in targetTreeView.ItemsSource)
      {
        {
          // Первый элемент - корневой родитель, данные всегда доступны через владельца и только через него
          return (curHierarhyObjectBase.GetSelectedItemsFromHierarhy());
        }
      }
      return (new HierarhyObjectBase[0]); // IEnumerable<HierarhyObjectBase> результат
    }
#endif

    public bool HasInAncestors(HierarhyObjectBase checkedObject)
    {
      HierarhyObjectBase parentObject= this.GetParent();
      if (parentObject == null)
      {
        return (false);
      }
      else if (parentObject == checkedObject)
      {
        return (true);
      }
      else
      {
        return parentObject.HasInAncestors(checkedObject);
      }
    }
  }


}
