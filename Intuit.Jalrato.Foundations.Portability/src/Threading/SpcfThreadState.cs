using System;

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// An enumerated type used to represent the current state of a thread.
	/// <p>Created on  Mar 2, 2007</p>
	/// </summary>
	public class SpcfThreadState
	{

	  /// <summary>
	  /// These four are the only instances, because the constructor is private. That makes
	  /// reference comparison valid. Ids run from 1 to 4.
	  /// </summary>
	  public static readonly SpcfThreadState Initialized = new SpcfThreadState(1, "Initialized");

	  public static readonly SpcfThreadState Running = new SpcfThreadState(2, "Running");

	  public static readonly SpcfThreadState Terminated = new SpcfThreadState(3, "Terminated");

	  public static readonly SpcfThreadState Wait = new SpcfThreadState(4, "Wait");


	  private int mId;
	  private string mName;


	  private SpcfThreadState(int id, string name)
	  {
		Id = id;
		Name = name;
	  }

	  /// <summary>
	  /// Gets the state corresponding to the specified string.
	  /// </summary>
	  /// <param name="val"> The SpcfThreadState string. </param>
	  /// <returns> Returns the SpcfThreadState represented by the supplied string.
	  /// Returns null if non of the values match. </returns>
	  public static SpcfThreadState Parse(string val)
	  {
		SpcfParamValidator.CheckIsNotNull(val, "val");
		// Lower-casing makes the match ignore case, so "RUNNING" and "Running" both give Running.
		// A null input is rejected by the validator above.
		string s = val.ToLower();
		if (s.Equals("initialized"))
		{
		  return Initialized;
		}
		else if (s.Equals("running"))
		{
		  return Running;
		}
		else if (s.Equals("terminated"))
		{
		  return Terminated;
		}
		else if (s.Equals("wait"))
		{
		  return Wait;
		}
		else
		{
		  // An unknown name returns null rather than throwing, so callers must check the result.
		  return null;
		}
	  }


	  public override string ToString()
	  {
		// Returns Name, so Parse(state.ToString()) gives back the same instance.
		return Name;
	  }

	  public virtual int Id
	  {
		  get
		  {
			return mId;
		  }
		  private set
		  {
			this.mId = value;
		  }
	  }

	  public virtual string Name
	  {
		  get
		  {
			return mName;
		  }
		  private set
		  {
			this.mName = value;
		  }
	  }

	}
}
