/*
 * Exercises the chart interfaces through ChartStandIn.Create, which returns an object implementing
 * the requested interface and outputs a list of recorded calls, each a member name with its
 * arguments. The cases check that properties read back what was written, that sub-objects keep
 * their identity across reads, that unset values read as zero or null, and which names and
 * arguments each method call records.
 */
using System.Collections.Generic;
using System.Linq;
using TeeChart;
using TeeChart.Stubs;
using Xunit;

namespace Tests
{
    public class TeeChartTests
    {
        private static object[] Args(List<KeyValuePair<string, object[]>> calls, string name)
        {
            // Single throws unless exactly one call with that name was recorded, so every use also
            // checks that the call was not repeated.
            return calls.Single(c => c.Key == name).Value;
        }

        [Fact]
        public void StylingChartElements()
        {
            IChartAxisPen pen = ChartStandIn.Create<IChartAxisPen>(out List<KeyValuePair<string, object[]>> calls);
            pen.Color = 0x0000FF;
            pen.Width = 3;
            pen.Visible = true;
            pen.ShowEditor();
            Assert.Equal(0x0000FFu, pen.Color);
            Assert.Equal(3, pen.Width);
            Assert.True(pen.Visible);
            // ShowEditor was called without arguments, yet two values are recorded, so the
            // optional parameters' defaults are filled in before recording.
            Assert.Equal(new object[] { false, "Border Editor" }, Args(calls, "ShowEditor"));

            IChartHiddenPen hidden = ChartStandIn.Create<IChartHiddenPen>(out calls);
            hidden.Hide();
            Assert.Equal("Hide", calls.Single().Key);

            ICircleLabels labels = ChartStandIn.Create<ICircleLabels>(out calls);
            labels.Font.Name = "Arial";
            labels.Font.Size = 9;
            // Font returns the same object on each read, which is why the name and size set
            // through it persist.
            Assert.Same(labels.Font, labels.Font);
            Assert.Equal("Arial", labels.Font.Name);
            Assert.Equal(9, labels.Font.Size);

            ISubGradient gradient = ChartStandIn.Create<ISubGradient>(out calls);
            gradient.SubGradient.StartColor = 7;
            Assert.Equal(7u, gradient.SubGradient.StartColor);
            // Setting the sub-gradient leaves the outer gradient's StartColor at its unset value
            // of 0.
            Assert.Equal(0u, gradient.StartColor);

            ISpacing spacing = ChartStandIn.Create<ISpacing>(out calls);
            spacing.Horizontal = 4;
            spacing.Vertical = 5;
            Assert.Equal(new[] { 4, 5 }, new[] { spacing.Horizontal, spacing.Vertical });
        }

        [Fact]
        public void DataGridAndHelpers()
        {
            IChartGrid grid = ChartStandIn.Create<IChartGrid>(out List<KeyValuePair<string, object[]>> calls);
            grid.Cols().Col = 2;
            grid.Cols()[2] = 80;
            grid.Rows().Row = 5;
            grid.Rows()[5] = 18;
            Assert.Equal(2, grid.Cols().Col);
            Assert.Equal(80, grid.Cols()[2]);
            // Column widths are stored per index, and an index never set reads 0.
            Assert.Equal(0, grid.Cols()[1]);
            Assert.Equal(5, grid.Rows().Row);
            Assert.Equal(18, grid.Rows()[5]);

            ChartStandIn.Create<IChartGridNavigator>(out calls).EnableButtons();
            IChartPageNavigator pages = ChartStandIn.Create<IChartPageNavigator>(out List<KeyValuePair<string, object[]>> pageCalls);
            pages.AboutBox();
            pages.EnableButtons();
            IChartEditorPanel panel = ChartStandIn.Create<IChartEditorPanel>(out List<KeyValuePair<string, object[]>> panelCalls);
            panel.SelectUnderMouse();
            // Each Create call gets its own list, so the navigator's call does not appear among
            // the page navigator's or the panel's calls.
            Assert.Equal(new[] { "EnableButtons" }, calls.Select(c => c.Key));
            Assert.Equal(new[] { "AboutBox", "EnableButtons" }, pageCalls.Select(c => c.Key));
            Assert.Equal(new[] { "SelectUnderMouse" }, panelCalls.Select(c => c.Key));
        }

        [Fact]
        public void SeriesToolsStringsAndExport()
        {
            IHighLowSeries series = ChartStandIn.Create<IHighLowSeries>(out List<KeyValuePair<string, object[]>> calls);
            series.AddHighLow(3, 12.5, 9.0, "Mar", 0x0000FF);
            // Arguments are recorded after conversion to the parameter types: the int 3 appears as
            // 3.0 and the colour as uint.
            Assert.Equal(new object[] { 3.0, 12.5, 9.0, "Mar", 0x0000FFu }, Args(calls, "AddHighLow"));
            Assert.Same(series.HighPen, series.HighPen);
            Assert.NotSame(series.HighPen, series.LowPen);

            IStrings strings = ChartStandIn.Create<IStrings>(out calls);
            strings[0] = "a";
            strings.set_Item(0, "b");
            Assert.Equal("a", strings[0]);
            // The indexer and set_Item have separate storage: the indexer setter records
            // set_ControlDefault, and get_Item still returns null after set_Item.
            Assert.Null(strings.get_Item(0));
            Assert.Equal(new object[] { 0, "b" }, Args(calls, "set_Item"));
            Assert.Equal(new object[] { 0, "a" }, Args(calls, "set_ControlDefault"));

            IGridBandTool band = ChartStandIn.Create<IGridBandTool>(out calls);
            Assert.Equal(0u, band[1]);
            // Reading the band indexer records get_BandBackColor with the index, and an unset
            // colour reads 0.
            Assert.Equal(new object[] { 1 }, Args(calls, "get_BandBackColor"));
            ChartStandIn.Create<IHTMLExport>(out calls).SaveToFile("chart.html");
            Assert.Equal(new object[] { "chart.html" }, Args(calls, "SaveToFile"));
        }
    }
}
