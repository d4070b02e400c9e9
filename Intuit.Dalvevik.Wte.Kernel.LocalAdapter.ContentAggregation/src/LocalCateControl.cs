using System;
using System.Collections.Generic;

using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.Datasource.Validation;
using Intuit.Engine.Cate.Navigation;
using Intuit.Engine.Cate.Navigation.Flow;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.View.Style;
using Intuit.Engine.Cate.View.Style.Embedded;
using Intuit.Dalvevik.Map;
using Intuit.Jalrato.Foundations.Primary.Logging;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;

namespace Intuit.Dalvevik.Wte.Kernel.LocalAdapter.ContentAggregation
{
  /// <summary>
  /// Class which contains information on Cate Controls
  /// </summary>
  public class LocalCateControl
  {
    /// <summary>
    /// The local cate view that contains this cate control
    /// </summary>
    private LocalCateView myView;

    /// <summary>
    /// Property accessor for ValueContext
    /// </summary>
    public ValueContext ValueContext
    {
      get { return myValueContext; }
      set { myValueContext = value;}
    }

    /// <summary>
    /// The CAV control created from the information contained in the
    /// CATE control
    /// </summary>
    private CavControl myCavControl;

    /// <summary>
    /// Property accessor for CavControl
    /// </summary>
    public CavControl CavControl
    {
      get { return myCavControl; }
      set { myCavControl = value; }
    }

    /// <summary>
    /// The CAV value context for the CAV control with the local
    /// cate control represents
    /// </summary>
    private ValueContext myValueContext;

    /// <summary>
    /// Uses the static information from the CATE view and the state information
    /// from the CateSession to create a CAV Control
    /// </summary>
    private void SetCavAction()
    {
      // With no action, the CAV control keeps its default ActionType and ActionValue.
      if (CateControl.Action == null)
        return;

      CateAction action = CateControl.Action;
      // The presenter asks for a new view on ActivateNextView and ReloadView (the engine then
      // follows the control's own action: next, back, refresh) and hands CloseView to HandleAction,
      // which invokes the callback. A next action carrying a value is an External result: the
      // interview reports that value to the host when it ends the flow.
      // Action types not listed here leave ActionType unchanged, but ActionValue is still copied.
      switch (action.Type)
      {
        case CateActionType.NONE:
          CavControl.ActionType = Kernel.ContentAggregation.ActionType.None;
          break;
        case CateActionType.GET_NEXT_VIEW:
          CavControl.ActionType = String.IsNullOrEmpty(action.Value) ?
            Kernel.ContentAggregation.ActionType.ActivateNextView : Kernel.ContentAggregation.ActionType.External;
          break;
        case CateActionType.BACK:
          CavControl.ActionType = Kernel.ContentAggregation.ActionType.ActivateNextView;
          break;
        case CateActionType.SUBMIT_DATA:
        case CateActionType.DELETE:
          CavControl.ActionType = Kernel.ContentAggregation.ActionType.ReloadView;
          break;
        case CateActionType.CALLBACK:
          CavControl.ActionType = Kernel.ContentAggregation.ActionType.CloseView;
          break;
      }

      CavControl.ActionValue = CateControl.Action.Value;
    }

    /// <summary>
    /// Sets the CavField and value
    /// </summary>
    /// <remarks>This method has side-effects it sets the CavField and Value</remarks>
    private void SetCavFieldAndValue()
    {
      // Field and value are copied only when the control is bound to a field and a session exists.
      // Validation applies only outside tables.
      if ((myView.CateSession != null) && !String.IsNullOrEmpty(CateControl.Field))
      {
        CavControl.Field = CateControl.Field;
        CavControl.Value = CateControl.Value;

        if (!IsTable(myView.InnerCateView))
        {
          if (CateControl.ValueValidation != null)
          {
            CateValueValidation validation = CateControl.ValueValidation;
            CavControl.Validation = new CavValidation();

            // A MaximumLength of zero or less means no limit, and MaxLengthSpecified stays false.
            if (validation.MaximumLength > 0)
            {
              CavControl.Validation.MaxLength = validation.MaximumLength;
              CavControl.Validation.MaxLengthSpecified = true;
            }
            CavControl.Validation.InvalidValueMessage = validation.Message;

            switch (validation.Format.DataType)
            {
              case CateDataType.CUSTOM:
                CavControl.Validation.Mask = validation.Format.Mask;
                break;
              case CateDataType.DATE:
                // Date and decimal inputs get fixed masks. Only the custom data type uses the mask
                // from the engine.
                CavControl.Validation.Mask = "mm/dd/yyyy";
                break;
              case CateDataType.DOUBLE:
                CavControl.Validation.Mask = "{double:-10.0}";
                break;
              default:
                break;
            }
            // Regular expression is intentionally set outside of the switch above;
            // It applies to all input validation types
            if (!String.IsNullOrEmpty(validation.Format.RegularExpression))
            {
              CavControl.Validation.Regex = validation.Format.RegularExpression;
            }
          }
        }
      }
    }

    /// <summary>
    /// create a CavControl, given a CateControl and an instance of this
    /// LocalCateControl
    /// </summary>
    /// <remarks> This method has side-effects! It sets the CavControl Member</remarks>
    private void CreateCavControlFromCateControl()
    {
      CavControl = new CavControl();
      SetCavAction();
     
      CavControl.Bounds = new CavBounds();
      // Row span and column span give the height and width in grid cells. The region's X and Y
      // positions give the left and top position.
      CavControl.Bounds.Height = myLocalRegion.InnerCateRegion.RowSpan;
      CavControl.Bounds.Width = myLocalRegion.InnerCateRegion.ColumnSpan;
      CavControl.Bounds.Left = myLocalRegion.XPos;
      CavControl.Bounds.Top = myLocalRegion.YPos;
      CavControl.Enabled = CateControl.IsEnabled();
      // This value is provisional, because SetOptions later sets HasOptions again from the options
      // actually found.
      CavControl.HasOptions = CateControl.HasOptionList();
      CavControl.HorizontalAlignment = "Obsolete";
      CavControl.Id = CateControl.Id;
      CavControl.Name = CateControl.ShortName;
      CavControl.ReadOnly = CateControl.IsReadOnly();
      
      try
      {
        if (CateControl.Style != null)
        {
          LocalCateStyle style = new LocalCateStyle(CateControl.Style, new CavStyle());
          CavControl.Style = style.CavStyle;
        }
      }
      catch (NullReferenceException nre)
      {
          // Only a NullReferenceException from building the style is swallowed. The control is
          // then created without a style.
          Logger.Log(nre, SpcfLevel.Warn);
      }

      if (CateControl.StyledText != null)
      {
        // Styled text is converted only when it has style, child nodes or a style class. Plain
        // text is not copied into StyledText.
        if (CateControl.StyledText.HasStyle() ||
            CateControl.StyledText.HasChildNodes() ||
            !String.IsNullOrEmpty(CateControl.StyledText.StyleClass))
        {
          CavControl.StyledText = new LocalCateStyledNode(CateControl.StyledText, new CavStyledNode()).CavStyledNode;
        }
      }

      String imageId = CateControl.GetAttribute("imageid");
      if (!String.IsNullOrEmpty(imageId))
      {
          CavControl.ImageId = imageId;
      }

      CavControl.TemplateName = CateControl.TemplateName;
      CavControl.TemplateType = CateControl.TemplateType;
      CavControl.VerticalAlignment = "Obsolete";
      CavControl.Visible = CateControl.IsVisible();
      SetCavFieldAndValue();

      // This must run after the control's fields are filled. GetAddress on ControlMap is what
      // registers this control for later lookups by address.
      CavControl.Address = myView.CASession.ControlMap.GetAddress(this);
      //The framework has already parsed out all of the options using their full iterators
      //permissions are not taken into account -- that is up to the client to determine.
      SetOptions(CateControl);
      // Bound and option controls get a value context (the same rule the renderers use), so the
      // view can report their values after each change.
      if (!String.IsNullOrEmpty(CavControl.Field) || CavControl.HasOptions)
      {
        ValueContext = new ValueContext();
        ValueContext.ValueAddress = CavControl.Address;
      }
    }

    /// <summary>
    /// Determine if the given CateView is a table or not
    /// </summary>
    /// <param name="viewToCheck">CateView to determine if it is a table</param>
    /// <returns>True if the given view is a table, otherwise false</returns>
    private static bool IsTable(CateView viewToCheck)
    {
      if (viewToCheck == null)
      {
        return false;
      }

      // A view bound to a field counts as a table. Controls in a table get no validation.
      if (viewToCheck.Field == null)
      {
        return false;
      }

      return true;
    }

    private void SetOptions(CateControl cateControl)
    {
      List<CavOption> optionList = new List<CavOption>();
      CateOptionIterator optionIterator = cateControl.OptionIterator;

      while (optionIterator.HasNext())
      {
        CateDisplayOption displayOption = optionIterator.Next();

        CavOption cavOption = new CavOption();

        if (displayOption.DisplayText != null)
        {
          cavOption.StyledDisplayText = new LocalCateStyledNode(displayOption.DisplayText, new CavStyledNode()).CavStyledNode;
        }
        if (displayOption.LongDisplayText != null)
        {
          cavOption.StyledLongDisplayText = new LocalCateStyledNode(displayOption.LongDisplayText, new CavStyledNode()).CavStyledNode;
        }
        cavOption.Value = displayOption.Storage;

        // Each option is registered in OptionMap here, and SetValue later resolves selections
        // through this map.
        cavOption.Address = myView.CASession.OptionMap.GetAddress(displayOption);
        optionList.Add(cavOption);
      }

      //If we think that there should be options, but there are none, report that.
      if (cateControl.HasOptionList() && optionList.Count == 0)
      {
        Logger.Instance().Debug("Control " + cateControl.Id +
                                " has the HasOptionList set to true but does not have options in the data. Full path of the control = " +
                                myView.ViewPath);
      }
      else if (!cateControl.HasOptionList() && optionList.Count > 0)
      {
        Logger.Instance().Debug("Control " + cateControl.Id +
                                " has options but the HasOptionList is set to false. Full path of the control = " +
                                myView.ViewPath);
      }

      //By default, no options.
      CavControl.HasOptions = false;
      //Unfortunately, we need to do this.. in order to ensure there are no lingering values...
      CavControl.Options = null;
      // HasOptions ends up true only when at least one option exists, whatever HasOptionList
      // reports. Options stays null when there are none.
      if (optionList.Count > 0)
      {
        CavControl.HasOptions = true;
        CavControl.Options = new CavOption[optionList.Count];
        optionList.CopyTo(CavControl.Options);
      }
    }

    /// <summary>
    /// Local reference to the CateControl that is used to create the CavControl
    /// </summary>
    private Intuit.Engine.Cate.View.CateControl myCateControl;

    /// <summary>
    /// Property accessor for the CateControl
    /// </summary>
    public Intuit.Engine.Cate.View.CateControl CateControl
    {
      get { return myCateControl; }
      set { myCateControl = value; }
    }


    /// <summary>
    /// The outer local cate region which contains were this
    /// control sits in the view
    /// </summary>
    private LocalCateRegion myLocalRegion;

    /// <summary>
    /// Get accessor for the outer LocalCateRegion
    /// </summary>
    public LocalCateRegion OuterLocalRegion
    {
      get { return myLocalRegion; }
    }

	  /// <summary>
	  /// The cate flow that contains this cate control
	  /// </summary>
	  private CateFlow myCateFlow;
    
	  /// <summary>
	  /// Property accessor for the Flow
	  /// </summary>
	  public CateFlow Flow
	  {
	    get { return myCateFlow; }
	    set { myCateFlow = value; }
	  }

    /// <summary>
    /// Class constructor.  Initializes instance with the given CateControl
    /// and LocalCateView
    /// </summary>
    /// <param name="cateControl">CateControl whose information will be use to create
    /// the CAV equivalent</param>
    /// <param name="localRegion">LocalCateRegion whose coordinates will be used to create the CAV cordinates of the CAV control</param>
    /// <param name="parentView">LocalCateView which contains this cate control</param>
    /// <param name="flow">The cate flow that contains this cate control</param>
    public LocalCateControl(CateControl cateControl, LocalCateRegion localRegion, LocalCateView parentView,
      CateFlow flow)
    {
      if (cateControl == null)
      {
        throw new ArgumentNullException("cateControl");
      }
      if (localRegion == null)
      {
        throw new ArgumentNullException("localRegion");
      }
      if (parentView == null)
      {
        throw new ArgumentNullException("parentView");
      }
      // A template name is required, because the CAV control is rendered by template.
      if (String.IsNullOrEmpty(cateControl.TemplateName))
      {
        throw new InvalidOperationException("CATE Control has invalid template name");
      }

      myView = parentView;
      myLocalRegion = localRegion;
      Flow = flow;
      CateControl = cateControl;
      // The fields above must be set before this call, since building the CAV control reads the
      // view, the region and the control.
      CreateCavControlFromCateControl();
    }
  }
}
