using System;

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
  /// <summary>
  /// SpcfThreadPriority
  /// </summary>
  public class SpcfThreadPriority
  {
    // These priority values are not guaranteed to work on all platforms.

    /// Minimum constant
    public static readonly SpcfThreadPriority
      Minimum  = new SpcfThreadPriority(1, "Minimum");

    /// Normal constant
    public static readonly SpcfThreadPriority
      Normal = new SpcfThreadPriority(2, "Normal");

    /// Maximum constant
    public static readonly SpcfThreadPriority
      Maximum = new SpcfThreadPriority(3, "Maximum");

    /// <summary>
    ///  Parse - parse thread priority text and return thread priority object.
    /// </summary>
    /// <param name="val"> thread priority name. Case is ignored.
    /// </param>
    /// <returns> 
    /// thread priority object or null if unknown name was specified.
    /// </returns>
    public static SpcfThreadPriority Parse(string val)
    {
      // Null text throws. Only an unrecognized name returns null.
      SpcfParamValidator.CheckIsNotNull( val, "val" );

      // Lower-casing lets "Normal", "NORMAL" and "normal" all match the same constant.
      string s = val.ToLower();
      if ( s.Equals( "minimum" ) ) return SpcfThreadPriority.Minimum;
      if ( s.Equals( "normal" ) ) return SpcfThreadPriority.Normal;
      if ( s.Equals( "maximum" ) ) return SpcfThreadPriority.Maximum;
      
      // Callers must handle null for any name other than the three known ones.
      return null;
    }

    /// <summary> Make a string representation of this object.
    /// </summary>
    ///<returns> the name of this priority.
    ///</returns>

    public override string ToString()
    {
      return Name;
    }

    /// <summary> Id accessor.</summary>
    /// <returns> id.</returns>
    public virtual Int32 Id
    {
      get
      {
        return mId;
      }
      private set
      {
        mId = value;
      }
    }

    /// <summary> Name accessor.</summary>
    /// <returns> name.</returns>
    public virtual string Name
    {
      get
      {
        return mName;
      }
      private set
      {
        mName = value;
      }
    }

    private Int32 mId;
    private string mName;

    /// <summary>
    /// The constructor is private, so Minimum, Normal and Maximum are the only instances. A
    /// reference comparison is enough to tell priorities apart.
    /// </summary>
    SpcfThreadPriority( Int32 id, string name )
    {
      Id = id;
      Name = name;
    }

  }
}
