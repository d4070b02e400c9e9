/*
 * Shows a validation message as a WinForms ToolTip just below a control. The control is mapped to
 * its content-aggregation view through CAWinformsMapper, and each view has at most one tooltip,
 * held in a dictionary. Indicate replaces any tooltip the view already has. Hide disposes the
 * view's tooltip. When the mapper reports removed view associations, the view's entry is dropped
 * from the dictionary. The display time and pixel offsets default to fixed values and can be
 * overridden from the WinForms configuration module when the singleton is first built.
 */
using System;
using System.Collections.Generic;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using System.Windows.Forms;
using Intuit.Jalrato.Foundations.Primary.Config;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation
{
    public enum Orientation
    {
        Horizontal,
        Vertical
    }

    public class ValidationIndicatorService
    {
        /// <summary>
        /// Tooltip display time in milliseconds. It is used both as AutoPopDelay and as the
        /// duration passed to Show.
        /// </summary>
        private int myToolTipHideDelay = 5000;
        /// <summary>
        /// Horizontal and vertical pixel offsets of the tooltip. They are measured from the
        /// control's left edge and from its bottom edge.
        /// </summary>
        private int myOffsetX = 10;
        private int myOffsetY = 0;

        /// <summary>
        /// Keyed by view, not by control, so two controls of the same view share one tooltip slot.
        /// </summary>
        Dictionary<IContentAggregationView, ToolTip> myToolTipDictionary = new Dictionary<IContentAggregationView, ToolTip>();

        /// <summary>
        /// Created lazily by the Instance getter on first access.
        /// </summary>
        static ValidationIndicatorService myInstance;

        private ValidationIndicatorService()
        {
            ISpcfConfiguration configuration = SpcfConfigurationManager.
                                                Instance.GetConfiguration(ConfigurationStrings.WinFormsConfigurationModuleName);

            if( configuration.ContainsKey(ConfigurationStrings.WinForms.ValidationMessageDisplaySecondsEntryName))
            {
                // Configuration gives seconds, stored as milliseconds. For example, a value of 3
                // becomes 3000.
                myToolTipHideDelay = configuration.GetInteger(ConfigurationStrings.WinForms.ValidationMessageDisplaySecondsEntryName)*1000;
            }

            if ( configuration.ContainsKey(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetXEntryName))
                myOffsetX = configuration.GetInteger(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetXEntryName);

            if( configuration.ContainsKey(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetYEntryName))
                myOffsetY = configuration.GetInteger(ConfigurationStrings.WinForms.ValidationMessagePixelOffsetYEntryName);
            // Subscribing here ties the singleton's lifetime to the mapper's event for the rest of
            // the process.
            CAWinformsMapper.Instance.ViewAssciationsRemoved += OnViewAssociationsRemoved;
        }

        void OnViewAssociationsRemoved(object sender, RemoveViewAssociationEventArgs e)
        {
            if(myToolTipDictionary.ContainsKey(e.View))
            {
                myToolTipDictionary.Remove(e.View);
            }
        }

        public static ValidationIndicatorService Instance
        {
            get 
            {
                if( myInstance == null)
                {
                    myInstance = new ValidationIndicatorService();
                }
                return myInstance;
            }
        }

        /// <summary>
        /// Does nothing when the control is null or not mapped to a view. Otherwise it removes and
        /// disposes that view's tooltip, if there is one.
        /// </summary>
        public void Hide(Control control)
        {
            if( control == null)
            {
                // No error to be thrown since from the application developer's perspsective
                // this method is getting called from the IntuitCast UI.
                return;
            }
            CAWinformsControlAssociation mapping = CAWinformsMapper.Instance.FindByUIControl(control);
            if (mapping == null)
            {
                return;
            }

            if (myToolTipDictionary.ContainsKey(mapping.View))
            {
                ToolTip toolTip = myToolTipDictionary[mapping.View];
                myToolTipDictionary.Remove(mapping.View);
                toolTip.Dispose();
            }
        }

        /// <summary>
        /// Unlike Hide, this validates strictly. A null control or a null or empty message throws
        /// ArgumentNullException, and an unmapped control throws InvalidOperationException.
        /// </summary>
        public void Indicate(Control control, string invalidValueMessage)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            if( String.IsNullOrEmpty(invalidValueMessage))
            {
                throw new ArgumentNullException("invalidValueMessage");
            }

            CAWinformsControlAssociation mapping = CAWinformsMapper.Instance.FindByUIControl(control);
            if( mapping == null)
            {
                throw new InvalidOperationException("control does not belong to IContentAggregationView");
            }

            // Any earlier tooltip for the view is disposed first, so only the newest message stays
            // visible.
            if( myToolTipDictionary.ContainsKey(mapping.View))
            {
                ToolTip toolTip1 = myToolTipDictionary[mapping.View];
                myToolTipDictionary.Remove(mapping.View);
                toolTip1.Dispose();
                toolTip1 = null;
            }
            ToolTip toolTip = new ToolTip();
            myToolTipDictionary.Add(mapping.View, toolTip);

            toolTip.ShowAlways = true;
            toolTip.AutoPopDelay = myToolTipHideDelay;
            // The y position is the control's height plus the offset. With the defaults and a
            // 20-pixel-high control, the tip appears at (10, 20), just under the control, for 5000
            // ms.
            toolTip.Show(invalidValueMessage, control, myOffsetX, control.Height + myOffsetY, myToolTipHideDelay);
        }
    }
}
