/*
 * Configures a TableLayoutPanel used as a grid container. SetDesignTimeProperties sets borderless,
 * auto-sizing, fill-docked defaults, applies any template overrides and adds one auto-size row
 * style. SetRuntimeProperties then sizes the grid from a CavView's GridWidth and GridHeight and
 * adds column and row styles. Both methods append to RowStyles, so when both run on the same panel
 * it ends with GridHeight plus one row styles.
 */
using System.Windows.Forms;
using Intuit.Dalvevik.Wte.Kernel.ContentAggregation;
using Intuit.Dalvevik.Wte.Kernel.Resource;
using Intuit.Dalvevik.Map;
using Intuit.Jalrato.Foundations.Primary.Logging;

namespace Intuit.Dalvevik.Wte.Kernel.WinForms.ContentAggregation.UIControlPropertySetters
{
    public class TableLayoutPanelPropertySetter : BasePropertySetter, IControlPropertySetter
    {
        #region IControlPropertySetter Members

        /// <summary>
        /// Unlike the other setters here, the base design-time properties are applied only when the
        /// template carries TableLayoutPanelProperties.
        /// </summary>
        public void SetDesignTimeProperties(System.Windows.Forms.Control control, CavElement cavElement, Template templateProperties, IResourceFinder resourceFinder)
        {
            if (control == null)
            {
                Logger.Log( new System.ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            TableLayoutPanel tableLayoutPanel = control as TableLayoutPanel;
            
            //get the properties from the template as TableLayoutPanelProperties
            TableLayoutPanelProperties tableLayoutPanelProperties = null;

            if (templateProperties != null)
            {
                tableLayoutPanelProperties = templateProperties.Item as TableLayoutPanelProperties;
            }

            if (tableLayoutPanelProperties != null)
            {
                BasePropertySetter.SetDesignTimeProperties(control, tableLayoutPanelProperties, resourceFinder);
            }

            tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.None;
            tableLayoutPanel.AutoSize = true;
            tableLayoutPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel.AutoScroll = false;

            // Only AutoSize and CellBorderStyle can be overridden from the template; the other
            // defaults above always stay.
            if (tableLayoutPanelProperties != null)
            {
                if (tableLayoutPanelProperties.AutoSizeSpecified)
                {
                    tableLayoutPanel.AutoSize = tableLayoutPanelProperties.AutoSize;
                }

                TableLayoutPanelCellBorderStyle cellBorderStyle;
                if (UIControlPropertySetterHelper.TrySetEnum<TableLayoutPanelCellBorderStyle>(out cellBorderStyle, tableLayoutPanelProperties.CellBorderStyle))
                {
                    tableLayoutPanel.CellBorderStyle = cellBorderStyle;
                }
            }

            // Set the default row style to Auto Size
            RowStyle rowStyle = new RowStyle();
            rowStyle.SizeType = SizeType.AutoSize;
            tableLayoutPanel.RowStyles.Add(rowStyle);
        }
        
		/// <summary>
		/// Returns early, logging the case, on a null element, a null control or a control that is
		/// not a TableLayoutPanel.
		/// </summary>
		public override void SetRuntimeProperties(TableLayoutPanel table, System.Windows.Forms.Control control, CavElement cavElement)
        {
			if (cavElement == null)
			{
                Logger.Log( new System.ArgumentNullException("cavElement"), SpcfLevel.All);
				return;
			}

            if (control == null)
            {
                Logger.Log(new System.ArgumentNullException("control"), SpcfLevel.All);
                return;
            }

            TableLayoutPanel tableLayoutPanel = control as TableLayoutPanel;

            if (tableLayoutPanel == null)
            {
                Logger.Log(new System.InvalidOperationException("control is not a Table Layout Panel."), SpcfLevel.All);
				return;
			}

            base.SetRuntimeProperties(table, control, cavElement);

            //set up the Grid dimensions and cell styles
			CavView view = cavElement as CavView;

            if (view != null)
            {
                tableLayoutPanel.ColumnCount = view.GridWidth;
                tableLayoutPanel.RowCount = view.GridHeight;

                // Column styles are added only when Columns has at least GridWidth entries. With
                // fewer, ColumnCount is still set but no column styles are added, and entries
                // beyond GridWidth are ignored.
                if (view.Columns != null && view.Columns.Length >= view.GridWidth)
                {
                    for (int i = 0; i < view.GridWidth; i++)
                    {
                        SizeType columnSizeType;

                        // Only percent gives a Percent style that uses Width, so widths 30 and 70
                        // become 30% and 70% columns. Pixel, auto and any other value become
                        // AutoSize, where the Width passed does not fix the column's size.
                        switch (view.Columns[i].SizeType)
                        {
                            case WidthType.percent:
                                columnSizeType = SizeType.Percent;
                                break;
                            case WidthType.pixel:
                            case WidthType.auto:
                            default:
                                columnSizeType = SizeType.AutoSize;
                                break;
                        }

                        tableLayoutPanel.ColumnStyles.Add(new ColumnStyle( columnSizeType, (float)view.Columns[i].Width));
                    }
                }

                // Every row is auto-sized; no per-row settings are read from the view.
                for (int i = 0; i < view.GridHeight; i++)
                {
                    tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                }
            }
            else
            {
                LogInvalidCavElementTypeError(control, cavElement, typeof(CavView));
            }
        }
        #endregion
    }
}
