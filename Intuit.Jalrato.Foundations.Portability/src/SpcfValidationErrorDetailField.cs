using System;

namespace Intuit.Jalrato.Foundations.Portability
{
  /// <summary>
  /// Class that allows clients to add name, id and attribute members to be added.
  /// </summary>
  public class SpcfValidationErrorDetailField
  {
    #region Constructors

    /// <summary>
    /// Default Constructor
    /// </summary>
    public SpcfValidationErrorDetailField()
    {
    }

    /// <summary>
    /// Specified name, id, and attribute constructor.
    /// </summary>
    /// <param name="name">Name of the field</param>
    /// <param name="id">Id of the field</param>
    /// <param name="attribute">Attribute of the field</param>
    public SpcfValidationErrorDetailField(string name, string id, string attribute)
    {
      // No checks are made, so any of the three may be null and stays null. The parameterless
      // constructor leaves all three null.
      mContextName = name;
      mContextId = id;
      mContextAttribute = attribute;
    }

    #endregion Constructors
    #region Properties

    /// <summary>
    /// Property accessor to retrieve the field's attribute.
    /// </summary>
    public virtual string ContextAttribute
    {
      get
      {
        return mContextAttribute;
      }
      set
      {
        // Setters accept any value, null included, and replace the field outright.
        this.mContextAttribute = value;
      }
    }

    /// <summary>
    /// Property accessor to retrieve the field's id.
    /// </summary>
    public virtual string ContextId
    {
      get
      {
        return mContextId;
      }
      set
      {
        this.mContextId = value;
      }
    }

    /// <summary>
    /// Property accessor to retrieve the field's name.
    /// </summary>
    public virtual string ContextName
    {
      get
      {
        return mContextName;
      }
      set
      {
        this.mContextName = value;
      }
    }

    #endregion Properties

    #region Instance members

    /// <summary>
    /// The name of the field
    /// </summary>
    private string mContextName;

    /// <summary>
    /// The id of the field
    /// </summary>
    private string mContextId;

    /// <summary>
    /// The attribute of the field
    /// </summary>
    private string mContextAttribute;

    #endregion Instance members
  }
}
