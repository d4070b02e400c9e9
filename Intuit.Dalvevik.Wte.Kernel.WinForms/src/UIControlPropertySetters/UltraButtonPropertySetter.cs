namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
  #region Using Directives

  using System;
  using System.Drawing;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using Infragistics.Win;
  using Infragistics.Win.Misc;
  using Intuit.Dalvevik.Map;
  using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
  using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
  using Intuit.Dalvevik.Wte.Kernel.Resource;
  using Intuit.Jalrato.Foundations.Primary.Logging;

  #endregion

  /// <summary>
  /// A class that takes a CavElement of Button type and sets WinForm Ultra Button
  /// specific properties (i.e. design time properties) on it.
  /// </summary>
  public class UltraButtonPropertySetter : BasePropertySetter, IControlPropertySetter
  {
    #region Data members
    /// <summary>
    /// This is an enum value to indicate blank out option when there is an image in the button
    /// </summary>
    private readonly string myBlankOutOption = "BlankOut";

    /// <summary>
    /// Handlers of the Action event.
    /// </summary>
    private EventHandler<ActionEventArgs> myActionHandler = delegate { };
    #endregion Data members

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
      UltraButton ultraButton = control as UltraButton;
      if (ultraButton == null)
      {
        Logger.Log(new InvalidOperationException("control is not an UltraButton."), SpcfLevel.All);
        return;
      }

      // OS themes are turned off so the explicit colours and background images below are drawn.
      ultraButton.UseOsThemes = DefaultableBoolean.False;

      UltraButtonProperties buttonProps = null;
      if (templateProperties != null)
      {
        buttonProps = templateProperties.Item as UltraButtonProperties;
      }

      //To support the VS2005(Non-control themed version), we need to set this property.
      //The default value bewbtween these 2 versions are conflicting.
      ultraButton.BackColor = SystemColors.ButtonFace;
      // Base settings run after the BackColor default so a template colour can replace it, and
      // before BackgroundImage is read below.
      SetDesignTimeProperties(control, buttonProps, resourceFinder);

      if (buttonProps != null)
      {
        if (buttonProps.UseMnemonicSpecified)
        {
          ultraButton.UseMnemonic = buttonProps.UseMnemonic;
        }

        // Tag is cleared first because it later marks blank-text mode; the blank-out marker in Tag
        // makes SetData empty the button text.
        ultraButton.Tag = null;
        ImageBackgroundStretchMargins margins;
        if (buttonProps.ImageStretchMargins != null)
        {
          margins = new ImageBackgroundStretchMargins(buttonProps.ImageStretchMargins.Left, buttonProps.ImageStretchMargins.Top, buttonProps.ImageStretchMargins.Right, buttonProps.ImageStretchMargins.Bottom);
        }
        else
        {
          // Zero margins stretch the whole image with no fixed edges.
          margins = new ImageBackgroundStretchMargins(0, 0, 0, 0);
        }

        if (ultraButton.BackgroundImage != null)
        {
          ultraButton.Appearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
          ultraButton.Appearance.ImageBackground = ultraButton.BackgroundImage;
          ultraButton.Appearance.ImageBackgroundStretchMargins = margins;
          ultraButton.ButtonStyle = UIElementButtonStyle.Borderless;
          // The button takes the image height so the stretched background is not distorted
          // vertically.
          ultraButton.Height = ultraButton.Appearance.ImageBackground.Height;
          if (buttonProps.BlankTextWhenImage)
          {
            ultraButton.Tag = myBlankOutOption;
          }
        }

        Image pressedImage;
        // The pressed look reuses the normal image margins and also makes the button borderless,
        // even without a normal background image.
        if (buttonProps.PressedImage != null && UIControlPropertySetterHelper.TrySetImage(out pressedImage, buttonProps.PressedImage, resourceFinder))
        {
          ultraButton.PressedAppearance.ImageBackgroundStyle = ImageBackgroundStyle.Stretched;
          ultraButton.PressedAppearance.ImageBackground = pressedImage;
          ultraButton.PressedAppearance.ImageBackgroundStretchMargins = margins;
          ultraButton.ButtonStyle = UIElementButtonStyle.Borderless;
          if (buttonProps.BlankTextWhenImage)
          {
            ultraButton.Tag = myBlankOutOption;
          }
        }

        ultraButton.ShowOutline = false;

        DialogResult dialogResult;
        // An empty or unrecognised DialogResult name leaves the button's existing value.
        if (UIControlPropertySetterHelper.TrySetEnum<DialogResult>(out dialogResult, buttonProps.DialogResult))
        {
          ultraButton.DialogResult = dialogResult;
        }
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
      UltraButton ultraButton = control as UltraButton;
      if (ultraButton == null)
      {
        Logger.Log(new InvalidOperationException("control is not an UltraButton."), SpcfLevel.All);
        return;
      }

      base.SetRuntimeProperties(table, control, cavElement);
      // Set after the base call so this anchoring wins over anything the base applied.
      ultraButton.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

      CavControl cavControl = cavElement as CavControl;
      if (cavControl == null)
      {
        LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
        return;
      }
    }
    #endregion SetRuntimeProperties

    #region SetData

    /// <summary>
    /// Takes a control and a CavElement and sets the underlying data on the control.
    /// </summary>
    /// <param name="control">The control to place the data on.</param>
    /// <param name="cavElement">The CavElement to get the data from.</param>
    public override void SetData(Control control, CavElement cavElement)
    {
      if (control == null)
      {
        Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
        return;
      }

      if (cavElement == null)
      {
        Logger.Log(new ArgumentNullException("cavElement"), SpcfLevel.All);
        return;
      }

      UltraButton button = control as UltraButton;
      if (button == null)
      {
        Logger.Log(new InvalidOperationException("control is not an UltraButton."), SpcfLevel.All);
        return;
      }

      base.SetData(control, cavElement);

      // Disable text set, if Image is displayed on the button
      if (myBlankOutOption.Equals(button.Tag))
      {
        // Only the blank-out marker set at design time means blank-text mode was chosen.
        button.Text = "";
      }

      CavControl cavControl = cavElement as CavControl;
      if (cavControl == null)
      {
        LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
        return;
      }

      if (cavControl.ActionType != Intuit.Dalvevik.Wte.Kernel.ContentAggregation.ActionType.None)
      {
        ActionContext context = new ActionContext();
        context.Type = cavControl.ActionType;
        context.ActionValue = cavControl.ActionValue;
        context.Address = cavControl.Address;
        // Tag is overwritten with the action context, so blank-text mode must already have been
        // applied above.
        button.Tag = context;

        // Subscribe to the internal Button.Click event.
        button.Click -= new EventHandler(Button_Click);
        button.Click += new EventHandler(Button_Click);
        return;
      }
    }
    #endregion SetData

    #endregion Methods

    #region Events

    #region Action
    /// <summary>
    /// Raised when the user clicks a button that carries an action.
    /// </summary>
    public override event EventHandler<ActionEventArgs> Action
    {
      // Synchronized locks on this instance so concurrent subscribers do not lose each other's
      // delegate.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { myActionHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { myActionHandler -= value; }
    }

    /// <summary>
    /// Triggered on user action, further pass this information to the engine by triggering myActionHandler
    /// </summary>
    /// <param name="sender">Control</param>
    /// <param name="e">Event argument</param>
    private void Button_Click(object sender, EventArgs e)
    {
      UltraButton button = sender as UltraButton;
      // Clicks on buttons no longer known to the mapper are ignored.
      CAWinformsControlAssociation winFormControlAssociation = CAWinformsMapper.Instance.FindByUIControl(button);

      if (winFormControlAssociation != null)
      {
        ActionEventArgs eventArgs = new ActionEventArgs();
        // ActionContext is null if Tag holds anything else, and handlers receive it as is.
        eventArgs.ActionContext = button.Tag as ActionContext;
        myActionHandler(this, eventArgs);
      }
    }
    #endregion

    #endregion Events
  }
}
