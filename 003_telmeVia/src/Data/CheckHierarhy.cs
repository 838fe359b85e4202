/*
 * Base class for a tree of tri-state check items used for UI binding. Each node keeps its children
 * in Childs and sorts them into ChildsMarked or ChildsUnMarked by each child's fixed IsMarked
 * flag. An add or remove in any of the three collections reaches the other two through their
 * CollectionChanged handlers. A change in Childs also sets or clears the child's parent link.
 * Setting IsChecked pushes the value down the subtree, then recomputes each ancestor up to the
 * root as true, false or null (mixed). A flat-list rule lets unmarked nodes stop the downward push
 * and lets marked nodes aggregate over all descendants.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;


namespace telmeVia.Data
{
  public abstract class CheckHierarhy : INotifyPropertyChanged
  {
    /// <summary>
    /// Reads and writes the same field as IsChecked. The setter only works while that field is
    /// still null, so it can seed a start value once, and it raises no PropertyChanged.
    /// </summary>
    public bool? RuleGlobal__StartValueForIsChecked { get { return this._isCheckedFild; } set { if (this._isCheckedFild.HasValue == true) { throw new Exception("RuleIsCheckedStartValue is established!"); } this._isCheckedFild= value; } }
    /// <summary>
    /// When true, an unmarked node stops IsChecked from spreading down. A marked node with any
    /// unmarked child then computes its state from all descendants instead of only its direct
    /// children.
    /// </summary>
    public bool   RuleGlobal__UseHierarhyChildsAsFlatListIfHaveUnMarkedChild { get { return _useHierarhyChildsAsFlatListIfHaveUnMarkedChild; } set { this._useHierarhyChildsAsFlatListIfHaveUnMarkedChild= value; } }
     public bool   _useHierarhyChildsAsFlatListIfHaveUnMarkedChild = false; // частное правило
     /// <summary>
     /// True only when the flat-list rule is on and at least one direct child is unmarked. It picks
     /// the list that updateParentCheckedState compares.
     /// </summary>
     private bool useHierarhyChildsAsFlatList
     {
       get
       {
         bool result = false;
         if (this.RuleGlobal__UseHierarhyChildsAsFlatListIfHaveUnMarkedChild == true)
         {
           if (hasUnMarkedChilds() == true)
           {
             result = true;
           }
         }
         return result;
       }
     }

     /// <summary>
     /// Reading IsMarked stores true on each child it reaches that was never set, so a later
     /// IsMarked assignment on those children throws.
     /// </summary>
     private bool hasUnMarkedChilds()
     {
       return(Childs.FirstOrDefault(p=>p.IsMarked== false)!=null);
     }
    /// <summary>
    /// True for an unmarked node under the flat-list rule. Such a node neither pushes IsChecked to
    /// its children nor recomputes itself from them.
    /// </summary>
    private bool isInTheFlatState
    {
      get
      {
        if (IsMarked == true)
        {
          return false;
        }
        else
        {
          if (RuleGlobal__UseHierarhyChildsAsFlatListIfHaveUnMarkedChild == true)
          {
            return true;
          }
          else
          {
            return false;
          }
        }
      }
    }


    /// <summary>
    /// Created lazily by the Childs getter. ChildsMarked and ChildsUnMarked split the same children
    /// by IsMarked.
    /// </summary>
    private ObservableCollection<CheckHierarhy> _childs;
    private ObservableCollection<CheckHierarhy> _childsMarked   = new ObservableCollection<CheckHierarhy>();
    private ObservableCollection<CheckHierarhy> _childsUnMarked = new ObservableCollection<CheckHierarhy>();
    private string __text;
    private string __toolTip;
    
    
    /// <summary>
    /// The marked and unmarked lists are hooked here, but Childs is hooked only in initChilds, once
    /// that collection exists.
    /// </summary>
    protected CheckHierarhy() : base()
    { 
      ChildsMarked.CollectionChanged += ChildsMarked_CollectionChanged;
      ChildsUnMarked.CollectionChanged += ChildsUnMarked_CollectionChanged;
    }

    #region Hierarhy

    private CheckHierarhy __parent;
    private CheckHierarhy parent { get { return __parent; } }
    public CheckHierarhy ParentForTalvera { get { return __parent; } }
     
    /// <summary>
    /// Recomputes the new parent and every ancestor above it, because an added child can turn a
    /// uniform parent mixed. Example: a parent whose children are all true gets a false child and
    /// becomes null.
    /// </summary>
    private void parentAddAndSetView(CheckHierarhy parentNotNull) // влож. в Childs_CollectionChanged
    {
      if (parentNotNull == null)
      {
        throw new Exception("parentNotNull == null. Use removeParentAndSetView().");
      }
      this.__parent = parentNotNull;
      updateParentCheckedState(__parent);
    }
    /// <summary>
    /// Clears the link first, then recomputes the former parent chain. With no former parent the
    /// recomputation does nothing.
    /// </summary>
    private void parentRemoveAndSetView()
    {
      CheckHierarhy parent_old = this.__parent;
      this.__parent = null;
      updateParentCheckedState(parent_old);
    }
    #endregion

    /// <summary>
    /// Есть ли у текуущего элемента дочерние элементы
    /// </summary>
    public bool HasChilds { get { return (0 < this.Childs.Count); } }
    private void updateHasChilds() { RaisePropertyChanged("HasChilds"); }

    /// <summary>
    /// Есть ли у текуущего элемента отмеченные дочерние элементы
    /// </summary>
    public bool HasChildsMarked { get { return (0 < this.ChildsMarked.Count); } }
    private void updateHasChildsMarked() { RaisePropertyChanged("HasChildsMarked"); }

    /// <summary>
    /// Начальное заполнение коллекций дочерников 
    /// Синхронизация по Childs
    /// </summary>
    private void initChilds()
    {
      // Each child gets this node as parent and goes into ChildsMarked or ChildsUnMarked. Those
      // Add calls re-enter synchronizeAllCollections, whose Contains checks find the child already
      // in Childs and stop.
      foreach (var curCheckHierarhy in this.Childs)
      {
        curCheckHierarhy.parentAddAndSetView(this); // !! , так как слушаются коллекции
        
        if (curCheckHierarhy.IsMarked == true)
        {
          this.ChildsMarked.Add(curCheckHierarhy);
        }
        else
        {
          this.ChildsUnMarked.Add(curCheckHierarhy);
        }
      }

      // Subscribed last, so the Adds above do not raise Childs_CollectionChanged.
      Childs.CollectionChanged += Childs_CollectionChanged;
    }

    #region Работа при изменении коллекции дочерних элементов

    /// <summary>
    /// First copies the changed items into ChildsMarked/ChildsUnMarked, then links new items to
    /// this node and unlinks old ones. A Replace carries both lists and does both.
    /// </summary>
    private void Childs_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      synchronizeAllCollections(e);

      // Удаление/добавление из верхней иерархии в обработчике (так как возможен set, но нет внешнего Childs.remove/add)
    
      if (e.NewItems != null)
      {
        foreach (CheckHierarhy currentCheckHierarhy in e.NewItems)
        {
          currentCheckHierarhy.parentAddAndSetView(this); // !! , так как слушаются коллекции
        }
      }
      if (e.OldItems != null)
      {
        foreach (CheckHierarhy currentCheckHierarhy in e.OldItems)
        {
          currentCheckHierarhy.parentRemoveAndSetView();
        }
      }

      updateHasChilds();
    }

    /// <summary>
    /// Besides syncing, raises HasChildsMarked, since only this list's count drives that property.
    /// </summary>
    private void ChildsMarked_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      synchronizeAllCollections(e);
      updateHasChildsMarked();
    }

    private void ChildsUnMarked_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      synchronizeAllCollections(e);
    }

    /// <summary>
    /// Shared by all three handlers: whichever collection changed, new items are added to the
    /// others and old items removed from all, which keeps the three lists consistent.
    /// </summary>
    private void synchronizeAllCollections(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
      if (e.NewItems != null)
      {
        foreach (CheckHierarhy currentCheckHierarhy in e.NewItems)
        {
          addChildToAll(currentCheckHierarhy, this.ChildsUnMarked);
        }
      }
      if (e.OldItems != null)
      {
        foreach (CheckHierarhy currentCheckHierarhy in e.OldItems)
        {
          removeChildFromAll(currentCheckHierarhy, this.ChildsUnMarked);
        }
      }
    }

    /// <summary>
    /// Every Add here raises the target collection's handler, which calls back into this method;
    /// the Contains checks make that nested call a no-op and end the recursion. Example: adding a
    /// marked X to Childs adds it to ChildsMarked, whose handler finds X in both and stops.
    /// </summary>
    private void addChildToAll(CheckHierarhy child, ObservableCollection<CheckHierarhy> exceptCollection)
    {
      if (!this.Childs.Contains(child))
      {
        this.Childs.Add(child);
      }
      if (child.IsMarked == true && !this.ChildsMarked.Contains(child)) 
      {
        this.ChildsMarked.Add(child);
      }
      if (child.IsMarked == false && !this.ChildsUnMarked.Contains(child))
      {
        this.ChildsUnMarked.Add(child);
      }
    }
    /// <summary>
    /// Uses the same recursion guard as addChildToAll. Removing from Childs triggers
    /// Childs_CollectionChanged, which unlinks the parent, so removal from any of the three lists
    /// leaves the child detached.
    /// </summary>
    private void removeChildFromAll(CheckHierarhy child, ObservableCollection<CheckHierarhy> exceptCollection)
    {
      if (this.Childs.Contains(child))
      {
        this.Childs.Remove(child);
      }
      if (this.ChildsMarked.Contains(child))
      {
        this.ChildsMarked.Remove(child);
      }
      if (this.ChildsUnMarked.Contains(child))
      {
        this.ChildsUnMarked.Remove(child);
      }
    }

    #endregion

    /// <summary>
    /// public для Silverlight обработки
    /// </summary>
    public ObservableCollection<CheckHierarhy> Childs
    {
      get
      {
        // On first access the empty collection is stored before initChilds runs, so initChilds
        // iterates nothing and only subscribes.
        if (this._childs == null)
        {
          this._childs = new ObservableCollection<CheckHierarhy>();
          
          initChilds();
        }
        return this._childs;
      }
      set
      {
         this._childs= value; // Childs выдается при запросе на отображение
         initChilds();        // Childs_CollectionChanged не вызывается
         RaisePropertyChanged("Childs");
      }
    }
    
    public ObservableCollection<CheckHierarhy> ChildsMarked { get { return _childsMarked; } }
    public ObservableCollection<CheckHierarhy> ChildsUnMarked { get { return _childsUnMarked; } }

    
    /// <summary>
    /// Depth-first pre-order list of all descendants, rebuilt on every read. For A with children B
    /// (which has child C) and D, it gives B, C, D.
    /// </summary>
    private ObservableCollection<CheckHierarhy> childsFlatFromHierarhy
    {
      get
      {
        ObservableCollection<CheckHierarhy> result = new ObservableCollection<CheckHierarhy>();
        foreach (var curCheckHierarhy in Childs)
        {
          result.Add(curCheckHierarhy);

          foreach (var curCheckHierarhyСhilds in curCheckHierarhy.childsFlatFromHierarhy)
          {
            result.Add(curCheckHierarhyСhilds);
          }

        }
        return result;
      }
    }
    /// <summary>
    /// Same walk, but following only ChildsUnMarked at each level, so a marked child hides its
    /// whole subtree. The result is a new collection that does not track later changes.
    /// </summary>
    public ObservableCollection<CheckHierarhy> ChildsUnMarkedFlatFromHierarhyForDetailView
    {
      get
      {
        ObservableCollection<CheckHierarhy> result = new ObservableCollection<CheckHierarhy>();
        foreach (var curCheckHierarhy in ChildsUnMarked)
        {
          result.Add(curCheckHierarhy);

          foreach (var curCheckHierarhyСhilds in curCheckHierarhy.ChildsUnMarkedFlatFromHierarhyForDetailView)
          {
            result.Add(curCheckHierarhyСhilds);
          }

        }
        return result;
      }
    }
    public string Text
    {
      get
      {
        return __text;
      }
      set
      {
        this.__text = value;
        // Raised on every set, even when the value is unchanged.
        RaisePropertyChanged("Text"); // Отображение обновляется автоматически
      }
    }

    public string ToolTip
    {
      get
      {
        return __toolTip;
      }
      set
      {
        this.__toolTip = value;
        RaisePropertyChanged("ToolTip"); // Отображение обновляется автоматически
      }
    }

    /// <summary>
    /// Single storage for the checked state, shared by RuleGlobal__StartValueForIsChecked,
    /// _isChecked and IsChecked; null means mixed.
    /// </summary>
    protected bool? _isCheckedFild;
    /// <summary>
    /// Internal writes go through here, so a change raises IsChecked once and an unchanged value
    /// raises nothing.
    /// </summary>
    private bool? _isChecked // РАБОЧИЙ (чтобы описать поведение)
    { 
      get 
      {  
        return _isCheckedFild; 
      }
      set 
      {
        if (this._isCheckedFild != value)
        {
          this._isCheckedFild= value;
          RaisePropertyChanged("IsChecked");
        }
      }
    }
    public bool? IsChecked // ПУБЛИЧНЫЙ (для использования в xaml: null инвертирует текущее значение)
    { 
      get 
      {  
        return this._isCheckedFild; 
      }
      set 
      {
        if (value == null)  // Анализ параметра ПРИ БАЗОВОЙ ИЕРАРХИИ ХРАНИМОГО ЭЛЕМЕНТА
        {
          // Null flips true to false and false to true. While the node is mixed (null) nothing
          // changes here, though ancestors are still recomputed below.
          if (this._isCheckedFild!= null)
          {
            this._isChecked = (this._isCheckedFild == true)? false:true;
            updateChildsIsChecked(this._isChecked, this.isInTheFlatState);
          }
        }
        else
        {
          this._isChecked = value;
          updateChildsIsChecked(this._isChecked, this.isInTheFlatState);
         
        }

        // Runs for every assignment, so ancestors are recomputed after the subtree already holds
        // the new value.
        updateParentCheckedStateFromChild(this);
      }
    }

    /// <summary>
    /// A node in flat state leaves its children untouched. Otherwise each direct child and its
    /// whole subtree take the new value, whatever the descendants' own flat state.
    /// </summary>
    private void updateChildsIsChecked(bool? isCheckedSourceState, bool sourceIsInFlatState)
    {
      if (sourceIsInFlatState)
      {
      }
      else
      {
        foreach (var curCheckHierarhy in Childs)
        {
          curCheckHierarhy.updateIsChecked(isCheckedSourceState);
        }
      }
    }

    /// <summary>
    /// Writes through _isChecked so each changed descendant raises IsChecked. Unlike the IsChecked
    /// setter, it does not recompute ancestors.
    /// </summary>
    private void updateIsChecked(bool? isCheckedSourceState)
    { 
      _isChecked = isCheckedSourceState;

      foreach (var curCheckHierarhy in Childs) // Рекурсия по иерархии дочерних
      {
        curCheckHierarhy.updateIsChecked(isCheckedSourceState);
      }
    }

    private bool? _isMarked;
    /// <summary>
    /// The first read stores true if nothing was set, and the setter throws once any value is
    /// stored. So IsMarked must be assigned before anything reads it, such as before the node is
    /// added to a parent's collections.
    /// </summary>
    public bool IsMarked
    {
      get
      {
        if (this._isMarked == null)
        {
          this._isMarked = true;
        }
        return this._isMarked.Value;
      }
      set
      {
        if (this._isMarked!= null)
        {
          throw new Exception("IsMarked already has a value. Do not change it!");
        }
        this._isMarked = value;

      }
    }

    #region Обновление ноды-предка
    // Если дочерний элемент устанавливает значение IsChecked, то движение вверх.
    private static void updateParentCheckedStateFromChild(CheckHierarhy child) // РАБОЧИЙ (bool?)
    {
      if (child.parent == null)
      {
         // Нет необходимости, так как обрабатывается вызывающим методом
      }
      else // Движение вверх по иерархии (владение дочерних элементов)
      {
        updateParentCheckedState(child.parent);
      }
    }
    /// <summary>
    /// Recomputes current, then each ancestor in turn up to the root, even when a level's value did
    /// not change.
    /// </summary>
    private static void updateParentCheckedState(CheckHierarhy current) // РАБОЧИЙ (bool?)
    {
      if (current == null)
      {
        // Достигли корневого узла
      }
      else
      {
        // Есть чему обновлять значения вышестоящего узла
        if (current.HasChilds == true && current.isInTheFlatState == false)
        {
          bool? _IsCheckedPreValue = current._isChecked; // Предыдущее значение текущего элемента
          bool? _IsCheckedValue = _IsCheckedPreValue; // Вычисленное на основе присутствия отмеченных дочерних элементов. Начальное значение = предыдущему.

          #region Проверка присутствия отмеченных дочерних элементов и обновление по полученному результату

          // With the flat-list rule active the comparison spans every descendant, otherwise only
          // direct children. HasChilds guarantees that First finds an element.
          var firstChild = ((current.useHierarhyChildsAsFlatList == false) ? current.Childs : current.childsFlatFromHierarhy).First();
          bool? firstChildState = firstChild.IsChecked;
          var checkedChild = ((current.useHierarhyChildsAsFlatList == false) ? current.Childs : current.childsFlatFromHierarhy).FirstOrDefault(p => p.IsChecked != firstChildState); // РАССМОТРЕНО ДЛЯ УРОВНЕЙ ВЫШЕ

          // If all are equal the node takes their common value; any difference gives null.
          // Example: true, true gives true; true, false or true, null gives null.
          _IsCheckedValue = (checkedChild == null) ? firstChildState : (bool?)null; // null - установка null объекта текущего уровня иерархии
          if (_IsCheckedPreValue != _IsCheckedValue)
          {
            current._isChecked = _IsCheckedValue;
          }
          #endregion


        }
        // Движение вверх по иерархии (владение дочерних элементов)
        updateParentCheckedState(current.parent);
      }
    }
    #endregion

    #region INotifyPropertyChanged реализация
    public event PropertyChangedEventHandler PropertyChanged;
    protected void RaisePropertyChanged(string propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }
    #endregion

   
  }


}
