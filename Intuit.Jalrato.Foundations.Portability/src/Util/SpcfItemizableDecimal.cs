using System;

using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Util
{
  /// <summary>
  /// Decimal value which may be itemized into a collection of items whose
  /// amounts add up to the value.
  /// </summary>
  public class SpcfItemizableDecimal
  {
    #region Constructors

    /// <summary>
    /// Instantiates a new SpcfItemizableDecimal object and sets the initial value contained in the object.
    /// </summary>
    /// <param name="dec">The initial value of the SpcfDecimal object.</param>
    public SpcfItemizableDecimal(SpcfDecimal dec)
    {
      // Assigning through the Value setter applies its null check at construction too, so a null
      // dec throws here.
      Value = dec;
    }
    #endregion Constructors

    #region Operations

    /// <summary>
    /// Indicates whether or not the decimal object has individually itemized 
    /// values to be addad up.
    /// </summary>
    /// <returns>
    /// Returns a bool indicating whether there are itemize components to this
    /// decimal object or not.
    /// </returns>
    public virtual bool IsItemized()
    {
      // Reading NonNullItemCollection creates the empty item list on first use, so even this query
      // allocates it.
      return !NonNullItemCollection.IsEmpty();
    }

    /// <summary>
    /// Adds an item to the collection.
    /// </summary>
    /// <param name="item">A SpcfItem object to add to the collection.</param>
    /// <returns>Returns a bool indicating whether the operation was 
    ///          successful.</returns>
    /// <exception cref="SpcfIllegalArgumentException">If the item is null.</exception>
    public virtual bool AddItem(SpcfItem item)
    {
      // Null items are rejected before insertion, so Total can read item.Amount on every stored
      // item.
      SpcfParamValidator.CheckIsNotNull(item, "item");

      return NonNullItemCollection.Add(item);
    }

    /// <summary>
    /// Adds all items in the collection to the set of itemizable items
    /// represented by this decimal object.
    /// </summary>
    /// <param name="items">Collection of items to add.</param>
    /// <returns>Returns a bool indicating whether the operation was successful.</returns>
    /// <exception cref="SpcfIllegalArgumentException">If the collection is null.</exception>
    public virtual bool AddAllItems(SpcfCollection<SpcfItem> items)
    {
      SpcfParamValidator.CheckIsNotNull(items, "items");

      // Every element is checked before anything is added, so a null anywhere in items leaves the
      // collection unchanged rather than partly filled.
      foreach (SpcfItem item in items)
      {
        SpcfParamValidator.CheckIsNotNull(item, "item");
      }

      return NonNullItemCollection.AddAll(items);
    }

    /// <summary>
    /// Checks whether the item is contained in the collection.
    /// </summary>
    /// <param name="item">The item to check membership for.</param>
    /// <returns>
    /// Returns a bool indicating whether item is a member of the 
    /// collection, or false if not an itemized decimal.
    /// </returns>
    public virtual bool ContainsItem(SpcfItem item)
    {
      // With no items the answer is false without a search.
      if (!IsItemized()) return false;

      return NonNullItemCollection.Contains(item);
    }

    /// <summary>
    /// Checks whether all the items are contained in the collection.
    /// </summary>
    /// <param name="items">The items to check membership for.</param>
    /// <returns>
    /// Returns a bool indicating whether all the items are members of the 
    /// collection.
    /// </returns>
    public virtual bool ContainsAllItems(SpcfCollection<SpcfItem> items)
    {
      // With no items this returns false, even when items is itself empty.
      if (!IsItemized()) return false;

      return NonNullItemCollection.ContainsAll(items);
    }

    /// <summary>
    /// Removes the item from the collection, if at is present in it.
    /// </summary>
    /// <param name="item">The SpcfItem to check membership for.</param>
    /// <returns>
    /// Returns a bool indicating whether the operation was successful. 
    /// Returns true only if item was removed from collection, or false 
    /// otherwise (i.e. if collection is empty or it doesn't contain item).
    /// </returns>
    public virtual bool RemoveItem(SpcfItem item)
    {
      if (!IsItemized()) return false;

      bool removed = false;

      // Loops until no equal item remains, so an item added several times is removed completely,
      // not just its first copy. Each pass repeats the membership search.
      while (ContainsItem(item))
      {
        NonNullItemCollection.Remove(item);
        removed = true;
      }

      return removed;
    }

    /// <summary>
    /// Removes all the items from the items collection.
    /// </summary>
    /// <param name="items">The collection of items to remove.</param>
    /// <returns>
    /// Returns a boolean indicating whether the operation was successful.
    /// </returns>
    public virtual bool RemoveAllItems(SpcfCollection<SpcfItem> items)
    {
      if (!IsItemized()) return false;

      // A null or empty argument returns false rather than throwing, unlike AddAllItems.
      if (items == null || items.Size == 0) return false;

      bool removed = false;

      for (ISpcfIterator<SpcfItem> iter = items.Iterator; iter.HasNext(); )
      {
        SpcfItem item = iter.Next();
        // RemoveItem strips every copy. A later duplicate in items then finds nothing and leaves
        // removed as it was.
        if (ContainsItem(item))
        {
          RemoveItem(item);
          removed = true;
        }
      }

      return removed;
    }

    /// <summary>
    /// Clears all the itemized components stored in this instance.
    /// </summary>
    public virtual void ClearItems()
    {
      // Only clears when items exist. The stored value in mValue is untouched, so Value falls back
      // to it afterwards.
      if (IsItemized()) 
      {
        NonNullItemCollection.Clear(); 
      }
    }

    /// <summary>
    /// Overridden method to return the hash code for the object.
    /// </summary>
    /// <returns>Returns an int representing the hashcode of the object.</returns>
    public override int GetHashCode()
    {
      // The value is read through Value, matching Equals. For an itemized object the hash therefore
      // uses the item total, not the stored original value.
      int result = 0;

      SpcfDecimal value = Value;
      if (value != null)
      {
        result = value.GetHashCode();
      }

      if (mItems != null)
      {
        // The sum wraps on overflow in the default unchecked context instead of throwing.
        result = result + mItems.GetHashCode();
      }

      return result;
    }

    /// <summary>
    /// Overridden method to check equality of this object instance
    /// against other object instances.
    /// </summary>
    /// <param name="o">The reference object with which to compare this object.</param>
    /// <returns>Returns a bool indicating whether this object is equal to the supplied object.</returns>
    public override bool Equals(object o)
    {
      if(!(o is SpcfItemizableDecimal) || (o == null))
      {
        return false;
      }

      SpcfItemizableDecimal obj = (SpcfItemizableDecimal) o;

      // Value yields the item total when itemized, so two itemized objects are compared by their
      // totals and their item collections, not by their original values.
      return ((IsItemized() == obj.IsItemized()) && 
              (Value.Equals(obj.Value)) &&
              (AllItems.Equals(obj.AllItems)));
    }

    /// <summary>
    /// Overridden method to return a string representation of the object.
    /// </summary>
    /// <returns>
    /// Returns a string representation of the object.
    /// </returns>
    public override string ToString()
    {
      if (IsItemized())
      {
        // An itemized object prints its item list rather than the total.
        return NonNullItemCollection.ToString();
      }
      else
      {
        return (mValue != null) ? mValue.ToString() : "null";
      }
    }
    #endregion Operations
    #region Serialization

    // Serial Version ID for serialization (de-serialization). Always
    // update this last-known value on every modification of 
    // SpcfItemizableDecimal class.
    private const long serialVersionUID = 5551873882775623993L;

    /// <summary>
    /// Create new SpcfItemizableDecimal object.
    /// </summary>
    /// <param name="dec">The initial value of the SpcfDecimal object.</param>
    /// <returns>Returns new SpcfItemizableDecimal object instance.</returns>
    public static SpcfItemizableDecimal CreateInstance(SpcfDecimal dec)
    {
      // Goes through the factory so the platform's subclass is returned. Calling the constructor
      // directly bypasses that choice.
      return SpcfFactory.Instance.CreateItemizableDecimal(dec);
    }
    #endregion Serialization

    #region Properties

    /// <summary>
    /// Property accessor for value component of the SpcfItemizableDecimal
    /// object.
    /// </summary>
    /// <remarks>
    /// If this object is itemized, then this method returns sum of the set of 
    /// itemized amounts. Otherwise it returns the single value contained in it.
    /// </remarks>
    /// <exception cref="SpcfIllegalArgumentException">
    /// Thrown when a null value is set.
    /// </exception>
    public virtual SpcfDecimal Value
    {
      set
      {
        // The reported parameter name is "dec", matching the constructor argument, not "value".
        SpcfParamValidator.CheckIsNotNull(value, "dec");

        mValue = value;
      }

      get
      {
        // Once items exist the stored value is hidden from reads but kept. OriginalValue still
        // returns it.
        if (!IsItemized())
        {
          return mValue;
        }
        else
        {
          return Total;
        }
      }
    }

    /// <summary>
    /// Property accessor which returns the original value the record was created
    /// with. This is needed when a collection is cleared out using the ClearItems
    /// method, etc., to determine the value it was created with, so that it may be
    /// used thereafter.
    /// </summary>
    public virtual SpcfDecimal OriginalValue
    {
      get
      {
        // Always the stored value, even while items exist. This is what survives ClearItems.
        return mValue;
      }
    }

    /// <summary>
    /// Property accessor which returns the collection of this instance's 
    /// itemized components.
    /// </summary>
    private SpcfCollection<SpcfItem> AllItems
    {
      get
      {
        return NonNullItemCollection;
      }
    }

    /// <summary>
    /// Returns an iterator over this object's itemized items.
    /// </summary>
    public virtual ISpcfIterator<SpcfItem> Iterator
    {
      get
      {
        return NonNullItemCollection.Iterator;
      }
    }

    /// <summary>
    /// Gets the number of presently itemized elements.
    /// </summary>
    public virtual Int32 Size
    {
      get 
      {
        return NonNullItemCollection.Size;
      }
    }

    /// <summary>
    /// Property accessor which returns the non-null itemized items collection. 
    /// A new collection is created if it isn't already in existence.
    /// </summary>
    private SpcfCollection<SpcfItem> NonNullItemCollection
    {
      get
      {
        if (mItems == null)
        {
          // Created lazily. Any member that reads this property, IsItemized included, allocates
          // the list. The SpcfArrayList<Object> qualifier only locates the static factory method;
          // the element type comes from the method's own type argument.
          mItems = SpcfArrayList<Object>.CreateInstance<SpcfItem>();
        }

        return mItems;
      }
    }

    /// <summary>
    /// Gets the total amount of all individually itemized amounts represented
    /// by this object.
    /// </summary>
    private SpcfDecimal Total
    {
      get
      {
        // Starts at zero, so an empty list totals 0. Example: items of 1.50 and 2.25 give a total
        // of 3.75. Each Add result is assigned back to total.
        SpcfDecimal total = SpcfDecimal.CreateInstance(0L);

        foreach (SpcfItem item in NonNullItemCollection)
        {
          total = total.Add(item.Amount);
        }

        return total;
      }
    }
    #endregion Properties

    #region Instance members

    /// <summary>
    /// The amount contained in this object.
    /// </summary>
    private SpcfDecimal mValue;

    /// <summary>
    /// The itemized collection contained in this object.
    /// </summary>
    private SpcfCollection<SpcfItem> mItems;
    #endregion Instance members
  }
}
