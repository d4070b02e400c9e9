/*
 * Declares the contract for objects that configure a WinForms control from a CavElement:
 * design-time properties from a stylesheet template and resource finder, runtime properties inside
 * a TableLayoutPanel, and data. Implementations also push a string into a control through
 * UpdateValue and raise SetValue and Action events to report value changes and actions.
 */
using System;
using System.Windows.Forms;

using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Resource;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    public interface IControlPropertySetter
    {
        void SetDesignTimeProperties(Control control, CavElement cavElement,
            Template templateProperties, IResourceFinder resourceFinder);

        void SetRuntimeProperties(TableLayoutPanel table, Control control, CavElement cavElement);

        void SetData(Control control, CavElement cavElement);

        event EventHandler<SetValueEventArgs> SetValue;

        event EventHandler<ActionEventArgs> Action;

        void UpdateValue(Control control, string value);
    }
}
