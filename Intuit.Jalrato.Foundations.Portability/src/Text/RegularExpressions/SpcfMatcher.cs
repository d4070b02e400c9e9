/*
 * Abstract regex matcher bound to one SpcfPattern for its whole life. Subclasses implement
 * searching and group positions, and this base only keeps the pattern.
 */
namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
    
public abstract class SpcfMatcher
{
    private SpcfPattern mPattern;
    
    /// <summary>
    /// The pattern is passed to SpcfParamValidator.CheckIsNotNull and then stored. No setter
    /// exists, so it cannot be replaced later.
    /// </summary>
    protected SpcfMatcher(SpcfPattern pattern) 
    {
        SpcfParamValidator.CheckIsNotNull(pattern, "pattern");
        mPattern = pattern;
    }


    public abstract bool Find();
    public abstract int GroupCount();
    public abstract string Group();
    public abstract string Group(int group);
    public abstract int Start();
    public abstract int Start(int group);
    public abstract int End();
    public abstract int End(int group);

    public virtual SpcfPattern Pattern 
    {
        get 
        {
            return mPattern;
        }
    }
}
}
