/*
 * A WinForms user control that shows a CavView by passing it to a conversion strategy, adding the
 * platform controls that strategy returns as its children, and re-raising the strategy's SetValue
 * and Action events with itself as sender. Display disposes the current children, clears this
 * view's mapper associations, builds the new controls and then focuses the view's default control.
 * UpdateValue hands value changes to the strategy on the UI thread. SetStyleSheet records a file
 * name in configuration, reloads the stylesheet, gives it to the strategy and rebuilds the last
 * shown view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Map;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation.Data;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public class ContentAggregationWinformsView : UserControl, IContentAggregationViewInterview, IContentAggregationView
    {
        /// <summary>
        /// Holds the last CavView passed to Display so RefreshDisplay can rebuild it later.
        /// </summary>
        private CavView myCavView;
        private IContentAggregationStyleSheet myStyleSheet;
        private IPlatformSpecificConversionStrategy myConversionStrategy;
        private IContainer components;

        /// <summary>
        /// Gives the anonymous method in UpdateValue a concrete delegate type, which Control.Invoke
        /// needs.
        /// </summary>
        private delegate void UpdateValueDelegate();

        public ContentAggregationWinformsView()
        {
            InitializeComponent();

            DoubleBuffered = true;
            this.Dock = DockStyle.Fill;
            
            // The static flag lets only the first view constructed in the process create
            // LoadInfragistics; the instance is discarded at once.
            if (!infragisticsLoaded)
            {
                infragisticsLoaded = true;
                LoadInfragistics dummy = new LoadInfragistics();
            }


            myStyleSheet = new WinFormsStyleSheet();
            myConversionStrategy = new WinformsConverter();
            if (myConversionStrategy != null)
            {
                // These handlers let the strategy's events reach subscribers of this control.
                myConversionStrategy.SetValue += new EventHandler<SetValueEventArgs>(myConversionStrategy_SetValue);
                myConversionStrategy.Action += new EventHandler<ActionEventArgs>(myConversionStrategy_Action);
            }
        }

        public virtual void Display(CavView cavView)
        {
            myCavView = cavView;

            // let's not do lots of re-layout crap
            this.Hide();
            this.SuspendLayout();

            this.Dock = DockStyle.Fill;
            // Children are copied out and the collection cleared before disposal, because
            // disposing a child also removes it from Controls and would change the collection
            // during the loop.
            Control[] oldControls = new Control[this.Controls.Count];
            this.Controls.CopyTo(oldControls, 0);
            this.Controls.Clear();
            foreach (Control oldControl in oldControls)
            {
                oldControl.Dispose();
            }
            // With no strategy, layout is still resumed and the control shown, so it is not left
            // hidden and suspended.
            if (myConversionStrategy == null)
            {
                Logger.Instance().Error("Conversion strategy is null");
                this.ResumeLayout();
                this.Show();
                return;
            }

            // Clears the mapper's links between this view and its just-disposed controls before
            // new ones are built.
            if( CAWinformsMapper.Instance.FindByView( this ).Count > 0 )
                CAWinformsMapper.Instance.RemoveAssociations( this );

            IList<object> platformObjects = myConversionStrategy.GetPlatformSpecificObjects(myCavView, this);
            if (platformObjects != null && platformObjects.Count > 0)
            {
                // Each returned object must be a Control; storing any other type into the Control
                // array throws.
                Control[] platformControls = new Control[platformObjects.Count];
                platformObjects.CopyTo(platformControls, 0);
                this.Controls.AddRange(platformControls);
            }
            this.ResumeLayout();
            this.Show();

            // Focus is set only after Show, since Select has no effect on a hidden control. Find
            // searches nested controls too, and the first match wins.
            if (platformObjects != null && platformObjects.Count > 0 && !string.IsNullOrEmpty(cavView.DefaultControlId))
            {
                Control[] controls = this.Controls.Find(cavView.DefaultControlId, true);
                if (controls.Length > 0)
                {
                    controls[0].Select();
                }
            }
        }

        public void RefreshDisplay()
        {
            if (myCavView != null)
            {
                Display(myCavView);
            }
        }

        #region Infragistics Dependent Initialization
        private static bool infragisticsLoaded = false;
        #endregion

        #region IContentAggregationViewInterview Members

        /// <summary>
        /// The empty default handlers let the events be raised without a null check.
        /// </summary>
        public event EventHandler<SetValueEventArgs> SetValue = delegate(object sender, SetValueEventArgs e) { };
        public virtual event EventHandler<ActionEventArgs> Action = delegate(object sender, ActionEventArgs e) { };

        #endregion

        #region IContentAggregationView members
        public void UpdateControl(ControlContext controlContext, CavControl cavControl)
        {
            throw new NotImplementedException("The method or operation is not implemented.");
        }

        public void UpdateValue(ValueContext valueContext, string value)
        {
            UpdateValueDelegate del = delegate()
            {
                myConversionStrategy.UpdateValue(this, valueContext, value);
            };
            // When called from a worker thread, Invoke blocks until the strategy finishes the
            // update on the UI thread.
            if (InvokeRequired)
            {
                Invoke(del);
            }
            else
            {
                del();
            }
        }
        #endregion

        public void SetStyleSheet(string fileName)
        {
            ISpcfConfiguration cfg = SpcfConfigurationManager.Instance.GetConfiguration( ConfigurationStrings.WinFormsConfigurationModuleName );
            // For element name E and file "a.xml", this gives "<E>a.xml</E>".
            string cfgLine = String.Format( "<{0}>{1}</{0}>", ConfigurationStrings.StyleSheet.StyleSheetFileNameElementName, fileName );
            cfg.SetString( ConfigurationStrings.StyleSheet.StyleSheetEntryId, cfgLine );
            // The entry is set before the stylesheet is reloaded. If nothing has been displayed
            // yet, RefreshDisplay does nothing.
            myStyleSheet.LoadStyleSheet();
            myConversionStrategy.SetStyleSheet(myStyleSheet);
            RefreshDisplay();
        }

        private void myConversionStrategy_Action(object sender, ActionEventArgs e)
        {
            Action(this, e);
        }

        private void myConversionStrategy_SetValue(object sender, SetValueEventArgs e)
        {
            SetValue(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here; child controls are disposed by the
            // base class.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ContentAggregationWinformsView";
            this.ResumeLayout(false);
        }
    }
}
