namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
  #region Using Directives

  using System;
  using System.Runtime.CompilerServices;
  using System.Windows.Forms;
  using Infragistics.Win;
  using Infragistics.Win.UltraWinEditors;
  using Intuit.Dalvevik.Map;
  using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
  using Intuit.Dalvevik.Wte.Kernel.Resource;
  using Intuit.Jalrato.Foundations.Primary.Logging;

  #endregion

  /// <summary>
  /// A class that sets the design time and runtime properties for an UltraCheckEditor.
  /// </summary>
  public class UltraCheckEditorPropertySetter : BasePropertySetter, IControlPropertySetter
  {
    #region Data members

    /// <summary>
    /// Handlers of the SetValue event.
    /// </summary>
    private EventHandler<SetValueEventArgs> mySetValueHandler = delegate { };

    #endregion Data members

    #region Methods

    #region IControlPropertySetter Members

    /// <summary>
    /// Takes a Control, CavElement and design time properties and sets it on the
    /// Control. Also takes in a resource finder to use to resolve resources.
    /// </summary>
    /// <param name="control">The Control whose properties will be set.</param>
    /// <param name="cavElement">The actual CavElement that contains the content that should be displayed.</param>
    /// <param name="templateProperties">The properties to set.</param>
    /// <param name="resourceFinder">The resource finder to use to resolve resources.</param>
    public void SetDesignTimeProperties(Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
    {
      if (control == null)
      {
        Logger.Log(new ArgumentNullException("control"), SpcfLevel.All);
        return;
      }
      UltraCheckEditor ultraCheckEditor = control as UltraCheckEditor;
      if (ultraCheckEditor == null)
      {
        Logger.Log(new InvalidOperationException("control is not an UltraCheckEditor."), SpcfLevel.All);
        return;
      }

      UltraCheckEditorProperties checkEditorProp = null;
      if (templateProperties != null)
      {
        checkEditorProp = templateProperties.Item as UltraCheckEditorProperties;
      }

      //Set the default properties
      ultraCheckEditor.ThreeState = false;
      // AutoSize defaults on and only an explicitly specified template value turns it off.
      ultraCheckEditor.AutoSize = true;

      //Sets the initial DesignProperties.
      SetDesignTimeProperties(control, checkEditorProp, resourceFinder);

      //if the properties is passed then set the properties
      if (checkEditorProp != null)
      {
        if (checkEditorProp.AutoSizeSpecified)
        {
          ultraCheckEditor.AutoSize = checkEditorProp.AutoSize;
        }
      }
    }

    /// <summary>
    /// Takes a Control, CavElement and sets the underlying data on the control.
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

      // No type check here; a control that is not an UltraCheckEditor fails on first use of
      // checkEditor below.
      UltraCheckEditor checkEditor = control as UltraCheckEditor;
      CavControl cavControl = cavElement as CavControl;

      if (cavControl == null)
      {
        LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
        return;
      }

      if (cavControl.Options != null && cavControl.Options.Length > 0)
      {
        PlainTextNodeVisitor visitor = new PlainTextNodeVisitor();

        // Each option overwrites Tag and Text, so only the last option is kept; one option per
        // check box is assumed.
        foreach (CavOption checkEditorOption in cavControl.Options)
        {
          checkEditor.Tag = checkEditorOption;
          // The visitor is reused across options, so Text reflects what it accumulates over all of
          // them.
          checkEditorOption.StyledDisplayText.Accept(visitor);
          checkEditor.Text = visitor.Text;
        }
      }
      else
      {
        Logger.Instance().Debug("No options found for Control " + cavControl.Id);
      }

      if (!String.IsNullOrEmpty(cavControl.Field))
      {
        // The handler is added on each call, so repeated SetData sends repeated SetValue events.
        checkEditor.Validated += new EventHandler(CheckBox_Validated);
        return;
      }
    }

    /// <summary>
    /// Takes a Control, CavElement and sets the runtime properties for them.
    /// </summary>
    /// <param name="control">The Control whose properties will be set.</param>
    /// <param name="cavElement">The actual CavElement that contains the content that should be displayed.</param>
    public override void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement)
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

      UltraCheckEditor ultraCheckEditor = control as UltraCheckEditor;
      if (ultraCheckEditor == null)
      {
        Logger.Log(new InvalidOperationException("control is not an UltraCheckEditor."), SpcfLevel.All);
        return;
      }

      base.SetRuntimeProperties(table, control, cavElement);

      CavControl cavControl = cavElement as CavControl;
      if (cavControl == null)
      {
        LogInvalidCavElementTypeError(control, cavElement, typeof(CavControl));
        return;
      }

      SetEnabledFromReadOnly(ultraCheckEditor, cavControl);
    }

    #endregion

    #region Event Handling

    /// <summary>
    /// Raised when the check editor is validated, to pass its value on.
    /// </summary>
    override public event EventHandler<SetValueEventArgs> SetValue
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add { mySetValueHandler += value; }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove { mySetValueHandler -= value; }
    }

    /// <summary>
    /// Fires the set value event when this control is validated
    /// </summary>
    /// <param name="sender">Control</param>
    /// <param name="e">Event argument</param>
    private void CheckBox_Validated(object sender, EventArgs e)
    {
      UltraCheckEditor ultraCheckBox = sender as UltraCheckEditor;
      if (ultraCheckBox == null)
      {
        return;
      }

      CAWinformsControlAssociation winFormControlAssociation = CAWinformsMapper.Instance.FindByUIControl(ultraCheckBox);

      if (winFormControlAssociation != null)
      {
        SetValueEventArgs eventArgs = new SetValueEventArgs();
        eventArgs.ValueAddress = winFormControlAssociation.ValueContext;

        // An unchecked box sends a null Value, which the engine receives as the cleared state.
        if (ultraCheckBox.Checked)
        {
          if (ultraCheckBox.Tag != null)
          {
            CavOption cavOption = ultraCheckBox.Tag as CavOption;
            if (cavOption != null && !String.IsNullOrEmpty(cavOption.Value))
            {
              eventArgs.Value = cavOption.Value;
            }
          }

          // Falls back to the shown text when the option has no value, matching how UpdateValue
          // compares.
          if (string.IsNullOrEmpty(eventArgs.Value))
          {
            eventArgs.Value = ultraCheckBox.Text;
          }
        }

        mySetValueHandler(this, eventArgs);
      }
    }
    #endregion Event Handling

    #region Update Value Event

    public override void UpdateValue(Control control, string value)
    {
      Logger.Instance().Debug("Entering UltraCheckEditor.UpdateValue");

      UltraCheckEditor ultraCheckEditor = control as UltraCheckEditor;
      if (ultraCheckEditor == null)
      {
        Logger.Instance().Debug("Control is not an UltraCheckEditor");
        return;
      }

      //Param "value" from th connect data can be used to set the value on the Control using Win Form specific approach here
      CavOption cavOption = ultraCheckEditor.Tag as CavOption;
      if (cavOption != null)
      {
        // If the Value property has been specified then that will drive the value to read from the UpdateValue event
        if (!String.IsNullOrEmpty(cavOption.Value))
        {
          // Ordinal, case-sensitive comparison; any other value unchecks the box.
          ultraCheckEditor.Checked = cavOption.Value.Equals(value);
          return;
        }

        // If the Value property wasn't specified, then the StyledDisplayText node will be used as the value to read
        else
        {
          PlainTextNodeVisitor plainTextNodeVisitor = new PlainTextNodeVisitor();
          cavOption.StyledDisplayText.Accept(plainTextNodeVisitor);
          if (!String.IsNullOrEmpty(plainTextNodeVisitor.Text))
          {
            ultraCheckEditor.Checked = plainTextNodeVisitor.Text.Equals(value);
            return;
          }
        }
      }

      // If all else failed, then just use the text on the control
      ultraCheckEditor.Checked = String.Equals(ultraCheckEditor.Text, value);
    }

    #endregion

    #endregion Methods
  }
}
