/*
 * Turns a CAV view tree into nested WinForms controls and keeps them linked to the value model.
 * SetStyleSheet must be called first, because CreateControl asks the style sheet for each
 * element's control. A setter from ControlPropertySetterFactory then configures the control, and
 * the converter re-raises that setter's SetValue and Action events. CreateTable walks sub-views
 * recursively and registers each control element in the shared CAWinformsMapper. UpdateValue later
 * uses the mapper to push a value to every control bound to a value context.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters;
using Intuit.Jalrato.Foundations.Primary.Logging;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public class WinformsConverter : IPlatformSpecificConversionStrategy
    {
        #region Fields
        private IContentAggregationStyleSheet myStyleSheet;
        #endregion
        
        #region Implementing IPlatformSpecificConversionStrategy
        
        /// <summary>
        /// Both events start with empty handlers, so forwarding from property setters works when
        /// nothing has subscribed.
        /// </summary>
        public event EventHandler<SetValueEventArgs> SetValue = delegate{};
        public event EventHandler<ActionEventArgs> Action = delegate{};

        private void PropertySetter_SetValue(object sender, SetValueEventArgs e)
        {
            SetValue(this, e);
        }

        private void PropertySetter_Action(object sender, ActionEventArgs e)
        {
            Action(this, e);
        }

        /// <summary>
        /// The setup order is runtime properties, then data, then the current value, because
        /// UpdateValue matches against what SetData put in the control, such as option-tagged list
        /// items. If the style sheet returns null or a non-Control, no setter runs and null is
        /// returned.
        /// </summary>
        protected Control CreateControl(TableLayoutPanel table, CavElement cavElement)
        {
            Control control = myStyleSheet.GetUIControl(cavElement) as Control;
            if (control != null)
            {
                IControlPropertySetter propertySetter = ControlPropertySetterFactory.GetPropertySetter(control.GetType(),
                                                                        this,
                                                                        PropertySetter_SetValue,
                                                                        PropertySetter_Action);

                propertySetter.SetRuntimeProperties(table, control, cavElement);

                propertySetter.SetData(control, cavElement);

                CavControl cavControl = cavElement as CavControl;
                if (cavControl != null && !string.IsNullOrEmpty(cavControl.Value))
                {
                    propertySetter.UpdateValue(control, cavControl.Value);
                }
            }

            return control;
        }

        /// <summary>
        /// Children are built only when the style sheet returns a TableLayoutPanel for the view;
        /// otherwise null is returned. Sub-views recurse with this table as their parent, but only
        /// control elements get associations. Layout stays suspended while children are created and
        /// is resumed without forcing an immediate layout.
        /// </summary>
        protected Control CreateTable(TableLayoutPanel parentTable, IContentAggregationView view, CavView cavView)
        {
            if (cavView == null)
            {
                throw new ArgumentNullException("cavView");
            }

            TableLayoutPanel control = CreateControl(parentTable, cavView) as TableLayoutPanel;
            if (control != null)
            {
                control.SuspendLayout();
                if (cavView.SubViews != null)
                {
                    foreach (CavSubView cavSubView in cavView.SubViews)
                    {
                        CreateTable(control, view, cavSubView);
                    }
                }
                if (cavView.Controls != null)
                {
                    foreach (CavControl cavControl in cavView.Controls)
                    {
                        // If the style sheet gives no Control for a control element, CreateControl
                        // returns null and AddAssociation throws ArgumentNullException.
                        AddAssociation(cavControl, view, CreateControl(control, cavControl));
                    }
                }
                control.ResumeLayout(false);
            }
            return control;
        }

        protected static void AddAssociation(CavControl cavControl, 
                                             IContentAggregationView view,
                                             Control control)
        {
            if (cavControl == null)
            {
                throw new ArgumentNullException("cavControl");
            }

            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            if (control == null)
            {
                throw new ArgumentNullException("control");
            }

            ValueContext valueContext = null;
            // A value context addressed by the element's Address is created only for controls with
            // a Field or options. Other controls are registered with a null value context and just
            // their control id.
            if (!string.IsNullOrEmpty(cavControl.Field) || cavControl.HasOptions)
            {
                valueContext = new ValueContext();
                valueContext.ValueAddress = cavControl.Address;
            }

            ControlContext controlContext = new ControlContext();
            controlContext.ControlId = cavControl.Id;

            CAWinformsControlAssociation association =
                new CAWinformsControlAssociation(valueContext,
                                                        controlContext,
                                                        view,
                                                        control);
            CAWinformsMapper.Instance.AddAssociation(association);
        }

        /// <summary>
        /// Returns an empty list for a null view, and otherwise at most one root table, built with
        /// no parent.
        /// </summary>
        public IList<object> GetPlatformSpecificObjects(CavView cavView, IContentAggregationView view)
        {
            Logger.Instance().Log(SpcfLevel.Trace, "Converting CAV view to Winforms controls");

            List<object> controlTables = new List<object>();
            if (cavView != null)
            {
                Control controlTable = CreateTable(null, view, cavView);
                if (controlTable != null)
                {
                    controlTables.Add(controlTable);
                }
            }
            return controlTables;
        }

        public void SetStyleSheet(IContentAggregationStyleSheet styleSheet)
        {
            myStyleSheet = styleSheet;
        }

        /// <summary>
        /// Pushes the value to every control the mapper links to this view and value context. A
        /// setter is requested for each control, and controls without one are skipped.
        /// </summary>
        public void UpdateValue(IContentAggregationView view, ValueContext valueContext, string value)
        {
            foreach (CAWinformsControlAssociation association in
                            CAWinformsMapper.Instance.FindByValueContext(view, valueContext))
            {
                IControlPropertySetter controlPropertySetter = 
                    ControlPropertySetterFactory.GetPropertySetter(association.Control, this);
                if (controlPropertySetter != null)
                {
                    controlPropertySetter.UpdateValue(association.Control, value);
                }
            }
        }

        #endregion
    }
}
