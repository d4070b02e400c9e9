using System.Resources;


namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
  /// <exclude/>
  /// <summary>
  /// This class is used by Porting Tool to translate .Net method names and 
  /// types to their corresponding java names during porting. This has no relevance
  /// during the runtime.
  /// </summary>
  public abstract class SpcfPortabilityResolver
  {
		/// <summary>
		/// Created when the type first loads, so a factory that cannot build a resolver makes every
		/// static call here fail.
		/// </summary>
		protected static SpcfPortabilityResolver sResolver = SpcfFactory.Instance.CreatePortabilityResolver();

		/// <summary>
		/// Public, so each platform can subclass it.
		/// </summary>
		public SpcfPortabilityResolver()
		{
		}

		/// <summary>
    /// Translates method names during porting
    /// </summary>
		/// <param name="name">Name of the method to translate.</param>
		/// <returns>Translated method name.</returns>
    public static string TranslateMethodName(string name)
    {
			// Hands the work to the platform resolver.
			return sResolver.DoTranslateMethodName(name);
    }

    /// <summary>
    /// Translates a full type name through the platform resolver.
    /// </summary>
    public static string TranslateTypeFullName(string name)
    {
			return sResolver.DoTranslateTypeFullName(name);
    }

		/// <summary>
		/// Each platform supplies the method-name mapping.
		/// </summary>
		protected abstract string DoTranslateMethodName(string name);
		/// <summary>
		/// Each platform supplies the type-name mapping.
		/// </summary>
		protected abstract string DoTranslateTypeFullName(string name);
  }
}
