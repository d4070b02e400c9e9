namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
  #region Using Directives

  using System;
  using System.Windows.Forms;
  using Infragistics.Win.Misc;
  using Intuit.Dalvevik.Map;
  using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
  using Intuit.Dalvevik.Wte.Kernel.Resource;
  using Intuit.Jalrato.Foundations.Primary.Logging;

  #endregion

  /// <summary>
  /// A class that takes a CavElement of Label type and sets WinForm Ultra Label
  /// specific properties (i.e. design time properties) on it.
  /// </summary>
  public class UltraLabelPropertySetter : BasePropertySetter, IControlPropertySetter
  {
    #region Methods

    #region IControlPropertySetter Members

    #region SetDesignTimeProperties

    /// <summary>
    /// Takes a Control, CavElement, template properties and a resource finder and sets the design time
    /// properties for them.
    /// </summary>
    /// <param name="control">The Control whose properties will be set.</param>
    /// <param name="cavElement">The actual CavElement that contains the content that should be displayed.</param>
    /// <param name="templateProperties">The properties to set.</param>
    /// <param name="resourceFinder">A resource finder to use to resolve resources like images.</param>
    public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
    {
      // A wrong control type is logged and skipped rather than thrown.
      UltraLabel ultraLabel = control as UltraLabel;
      if (ultraLabel == null)
      {
        Logger.Log(new InvalidOperationException("control is not an UltraLabel."), SpcfLevel.All);
        return;
      }

      UltraLabelProperties ultraLabelProperties = null;
      if (templateProperties != null)
      {
        ultraLabelProperties = templateProperties.Item as UltraLabelProperties;
      }

      // Base settings run first so AutoSize below always wins, even over a template value.
      SetDesignTimeProperties(control, ultraLabelProperties, resourceFinder);

      // AutoSize is forced on with no template override, unlike the check editor.
      ultraLabel.AutoSize = true;

      if (ultraLabelProperties != null && ultraLabelProperties.UseMnemonicSpecified)
      {
        ultraLabel.UseMnemonic = ultraLabelProperties.UseMnemonic;
      }
    }
    #endregion SetDesignTimeProperties

    #endregion IControlPropertySetter Members

    #region SetRuntimeProperties

    /// <summary>
    /// Takes a Control, CavElement and sets the runtime properties for them.
    /// </summary>
    /// <param name="control">The Control whose properties will be set.</param>
    /// <param name="cavElement">The actual CavElement that contains the content that should be displayed.</param>
    override public void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement)
    {
      UltraLabel ultraLabel = control as UltraLabel;
      if (ultraLabel == null)
      {
        Logger.Log(new InvalidOperationException("control is not a UltraLabel."), SpcfLevel.All);
        return;
      }

      base.SetRuntimeProperties(table, control, cavElement);

      CavControl cavControl = cavElement as CavControl;
      if (cavControl == null)
      {
        LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
        return;
      }

      // TextAlign is set at runtime from the element's alignment, so it replaces any alignment
      // given at design time; missing alignment gives MiddleCenter.
      UIControlPropertySetterHelper.SetContentAlignment(control, "TextAlign", cavControl);
    }
    #endregion SetRuntimeProperties

    #endregion Methods
  }
}
