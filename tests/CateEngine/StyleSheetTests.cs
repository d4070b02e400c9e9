/*
 * Writes a style sheet to a temporary file, loads it into a runtime for the worksheet view type,
 * and then reads the style named grid back through the process-wide style manager. Each assertion
 * checks how one category of the sheet was parsed: width, font, borders, margins, alignment,
 * background, states, key-value attributes and field-state styles. The file is deleted before any
 * assertion runs, so the style manager must already hold everything the sheet defines.
 */
using System;
using System.IO;
using Intuit.Engine.Cate.Catepublic;
using Intuit.Engine.Cate.Datasource;
using Intuit.Engine.Cate.View;
using Intuit.Engine.Cate.View.Style;
using Intuit.Jalrato.Foundations.Primary.Config;
using Xunit;

namespace Client.Tests.CateEngine
{
	public class StyleSheetTests
	{
		/// <summary>
		/// Values mix cases: lower-case "center" is read as CENTER and upper-case "LEFT" as the
		/// left edge, while "Top" leaves the vertical alignment unset.
		/// </summary>
		private const string Sheet =
			"<Styles><Version>1.0</Version>" +
			"<Style name=\"grid\"><Width>90</Width>" +
			"<Font><Family>Arial</Family><Style>italic</Style></Font>" +
			"<Borders><Border edge=\"top\"><Width>2</Width><Style>dotted</Style></Border><Border><Width>3</Width></Border></Borders>" +
			"<Margins><Margin edge=\"LEFT\">4</Margin></Margins>" +
			"<Alignment><Horizontal>center</Horizontal><Vertical>Top</Vertical></Alignment>" +
			"<Background><Repeat>Vertical</Repeat></Background>" +
			"<States><State name=\"focus\"><Font><Weight>bold</Weight></Font></State></States>" +
			"<Attributes><Attribute name=\"tab\">1</Attribute></Attributes>" +
			"<FieldStateStyle name=\"gridCalc\"><FieldState>OVERRIDDEN</FieldState></FieldStateStyle>" +
			"</Style></Styles>";

		[Fact]
		public void StyleSheetForAViewTypeReadsEveryCategory()
		{
			string file = Path.Combine(Path.GetTempPath(), "cate-styles-" + Guid.NewGuid().ToString("N") + ".xml");
			File.WriteAllText(file, Sheet);
			try
			{
				// A runtime with an empty configuration is enough here, since only the style sheet
				// is loaded and read.
				CateFactory.Instance.CreateRuntime(new SpcfInMemoryConfiguration()).AddStyleSheet(null, CateViewType.WORKSHEET, file, false);
			}
			finally
			{
				File.Delete(file);
			}

			CateStyle grid = CateStyleManager.Instance.GetStyleManagerInstance(CateViewType.WORKSHEET).GetStyle("grid");
			// Styles are kept per view type: the same name is absent from the SECTION manager.
			Assert.Null(CateStyleManager.Instance.GetStyleManagerInstance(CateViewType.SECTION).GetStyle("grid"));
			Assert.Equal("90", grid.Width);
			CateFont font = (CateFont) grid.GetCategory(CateStyleCategoryType.FONT);
			Assert.Equal("Arial", font.GetItem(CateFontAttribute.FAMILY));
			Assert.Equal("italic", font.GetItem(CateFontAttribute.STYLE));
			CateBorderMap borders = (CateBorderMap) grid.GetCategory(CateStyleCategoryType.BORDERS);
			// A border without an edge takes the last edge seen: the second one replaces the first.
			Assert.Equal("3", borders.GetItem(CateEdge.TOP).Width);
			Assert.False(borders.GetItem(CateEdge.TOP).HasStyle());
			// After the replacement only one border entry remains.
			Assert.Equal(1, borders.Size);
			Assert.Equal("4", ((CateEdgeMap) grid.GetCategory(CateStyleCategoryType.MARGINS)).GetItem(CateEdge.LEFT));
			CateAlignment alignment = (CateAlignment) grid.GetCategory(CateStyleCategoryType.ALIGNMENT);
			Assert.Equal(CateHorizontalAlignment.CENTER, alignment.Horizontal);
			Assert.False(alignment.HasVertical());
			Assert.Equal(CateDirection.VERTICAL, ((CateBackground) grid.GetCategory(CateStyleCategoryType.BACKGROUND)).RepeatDirection);
			Assert.Equal("bold", ((CateFont) grid.States[0].GetCategory(CateStyleCategoryType.FONT)).GetItem(CateFontAttribute.WEIGHT));
			// A category the sheet leaves out is reported as absent, not as empty.
			Assert.False(grid.HasCategory(CateStyleCategoryType.PADDING));
			Assert.Equal("1", ((CateKeyValues) grid.GetCategory(CateStyleCategoryType.KEY_VALUES)).GetItem("tab"));
			Assert.Equal("gridCalc", grid.GetFieldValueStateStyle(CateFieldValueState.OVERRIDDEN));
			// Only the field state the sheet lists maps to a style name; any other state returns
			// null.
			Assert.Null(grid.GetFieldValueStateStyle(CateFieldValueState.CALCULATED));
		}
	}
}
