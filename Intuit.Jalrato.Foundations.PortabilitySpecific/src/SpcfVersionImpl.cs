/*
 * Holds a version as up to four string parts (major, minor, release and patch), built from
 * integers or by splitting a dotted string, and renders them back joined by dots. ToString stops
 * at the first null part, so parts after a missing one never appear.
 */
using System;

using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{

#region Class SpcfVersion

public class SpcfVersionImpl : SpcfVersion
{
#region Constructors

    public SpcfVersionImpl()
    {
	this.major = null;
	this.minor = null;
	this.release = null;
	this.patch = null;
    }

    public SpcfVersionImpl( int maj, int min, int rel, int pat )
    {
	SpcfParamValidator.CheckIsNotNull( maj, "maj" );
	SpcfParamValidator.CheckIsNotNull( min, "min" );
	SpcfParamValidator.CheckIsNotNull( rel, "rel" );
	SpcfParamValidator.CheckIsNotNull( pat, "pat" );

	major	= "" + maj;
	minor	= "" + min;
	release = "" + rel;
	patch	= "" + pat;
    }

    /// <summary>
    /// Requires at least two dot-separated parts or throws. "1.2.3" gives major "1", minor "2",
    /// release "3" and a null patch. Patch is set only when there are exactly four parts, so
    /// "1.2.3.4.5" keeps release "3" and leaves patch null.
    /// </summary>
    public SpcfVersionImpl( string ver )
    {
	String[] strs = ver.Split('.');

	if ( strs.Length >= 2 ) {
	    major  = strs[0];
	    minor  = strs[1];
	} else {
	    throw new SpcfIllegalArgumentException( "ver is not an valid version string." );
	}

	if ( strs.Length >= 3 ) {
	    release = strs[2];
	}

	if ( strs.Length == 4 ) {
	    patch = strs[3];
	}
    }

#endregion

#region Methods

    public override string ToString()
    {
	String result = "";

	if ( major != null ) {
	    result = ( result + major );
	    
	    if ( minor != null ) {
	    	result =  ( result + "." ) + minor;
	    } else {
		return result;
	    }
	    
	    if ( release != null ) {
		result = ( result + "." ) + release;
	    } else {
		return result;
	    }
	    
	    if ( patch != null ) {
		result = ( result + "." ) + patch;
	    } else {
		return result;
	    }
	}
    
	return result;
    }

#endregion

#region Properties

    public override String Major
    {
	get { return this.major; }
    }

    public override String Minor
    {
	get { return this.minor; }
    }

    /// <summary>
    /// After the parameterless constructor both parts are null, and concatenation treats them as
    /// empty, giving ".".
    /// </summary>
    public override String MajorAndMinor
    {
	get { return this.major + "." + this.minor; }
    }

    public override String Release
    {
	get { return this.release; }
    }

    public override String Patch
    {
	get { return this.patch; }
    }

#endregion

#region Attributes

	private String major;
	private String minor;
	private String release;
	private String patch;

#endregion

};

#endregion

}
