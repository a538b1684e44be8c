/*
 * Stand-in for Microsoft Excel, the host program that Report.cs drives through COM. The interop
 * package is not to be had here and Mono has no COM, so this file only declares the types, members
 * and enums that Report.cs uses. Creating an ApplicationClass fails with a COMException, as on a
 * machine where Excel is not installed; Report.GenerateReport then ends the report, and the main
 * window shows why.
 */
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode { xlExclusive = 3 }
    public enum XlBordersIndex { xlInsideVertical = 11, xlInsideHorizontal = 12 }
    public enum XlBorderWeight { xlThin = 2 }
    public enum XlChartType { xlLineMarkers = 65 }
    public enum XlRowCol { xlRows = 1, xlColumns = 2 }
    public enum XlAxisType { xlCategory = 1, xlValue = 2 }
    public enum XlAxisGroup { xlPrimary = 1 }
    public enum XlTickMark { xlTickMarkNone = -4142 }
    public enum XlTickLabelPosition { xlTickLabelPositionLow = -4134 }
    public enum XlTickLabelOrientation { xlTickLabelOrientationUpward = -4171 }
    public enum XlLineStyle { xlContinuous = 1 }
    public enum XlPageOrientation { xlLandscape = 2 }

    public interface Application
    {
        Workbooks Workbooks { get; }
        Window ActiveWindow { get; }
        int Hwnd { get; }
        void Quit();
    }

    /// <summary>
    /// Excel's application object. Excel is not available on this machine, so it cannot be made.
    /// </summary>
    public class ApplicationClass : Application
    {
        public ApplicationClass()
        {
            throw new COMException("Microsoft Excel is not available on this machine.");
        }

        public Workbooks Workbooks { get { return null; } }
        public Window ActiveWindow { get { return null; } }
        public int Hwnd { get { return 0; } }
        public void Quit() { }
    }

    public interface Workbooks
    {
        Workbook Add(object Template = null);
        void Close();
    }

    public interface _Workbook
    {
        Sheets Worksheets { get; }
        Charts Charts { get; }
        void SaveAs(object Filename, object FileFormat, object Password, object WriteResPassword, object ReadOnlyRecommended, object CreateBackup,
            XlSaveAsAccessMode AccessMode, object ConflictResolution, object AddToMru, object TextCodepage, object TextVisualLayout, object Local);
        void Close(object SaveChanges, object Filename, object RouteWorkbook);
    }

    public interface Workbook : _Workbook
    {
    }

    public interface Sheets
    {
        int Count { get; }
        Worksheet this[object Index] { get; }
    }

    public interface Charts
    {
        object Add(object Before, object After, object Count, object Type);
        Chart this[object Index] { get; }
    }

    public interface Window
    {
        bool FreezePanes { get; set; }
    }

    public interface Worksheet
    {
        string Name { get; set; }
        Range Cells { get; }
        PageSetup PageSetup { get; }
        void Delete();
        void Select(object Replace);
        Range get_Range(object Cell1, object Cell2);
    }

    public interface Range
    {
        Range this[object RowIndex, object ColumnIndex] { get; }
        object Value2 { get; set; }
        object Text { get; }
        object NumberFormat { get; set; }
        object RowHeight { get; set; }
        object ColumnWidth { get; set; }
        Borders Borders { get; }
        Font Font { get; }
        Interior Interior { get; }
        Range get_Resize(object RowSize, object ColumnSize);
        object Select();
    }

    public interface Borders
    {
        Border this[XlBordersIndex Index] { get; }
        object Color { get; set; }
    }

    public interface Border
    {
        object Color { get; set; }
        object Weight { get; set; }
        object LineStyle { get; set; }
    }

    public interface Font
    {
        object Name { get; set; }
        object Size { get; set; }
        object Bold { get; set; }
        object Color { get; set; }
    }

    public interface Interior
    {
        object Color { get; set; }
    }

    public interface PageSetup
    {
        XlPageOrientation Orientation { get; set; }
        double HeaderMargin { get; set; }
        double TopMargin { get; set; }
        double BottomMargin { get; set; }
        string LeftHeader { get; set; }
        string CenterHeader { get; set; }
        string RightHeader { get; set; }
        string RightFooter { get; set; }
    }

    public interface Chart
    {
        string Name { get; set; }
        XlChartType ChartType { get; set; }
        PlotArea PlotArea { get; }
        bool HasLegend { get; set; }
        Legend Legend { get; }
        bool HasTitle { get; set; }
        ChartTitle ChartTitle { get; }
        PageSetup PageSetup { get; }
        void SetSourceData(Range Source, object PlotBy);
        object Axes(object Type, XlAxisGroup AxisGroup);
        object SeriesCollection(object Index);
    }

    public interface PlotArea
    {
        Interior Interior { get; }
    }

    public interface Legend
    {
        Font Font { get; }
        Border Border { get; }
    }

    public interface ChartTitle
    {
        string Caption { get; set; }
        Font Font { get; }
    }

    public interface AxisTitle
    {
        string Caption { get; set; }
        Font Font { get; }
    }

    public interface TickLabels
    {
        object Orientation { get; set; }
        Font Font { get; }
        object NumberFormat { get; set; }
    }

    public interface Gridlines
    {
        Border Border { get; }
    }

    public interface Axis
    {
        bool HasTitle { get; set; }
        AxisTitle AxisTitle { get; }
        XlTickMark MajorTickMark { get; set; }
        XlTickLabelPosition TickLabelPosition { get; set; }
        int TickLabelSpacing { get; set; }
        TickLabels TickLabels { get; }
        double MinimumScale { get; set; }
        double MaximumScale { get; set; }
        double MajorUnit { get; set; }
        Gridlines MajorGridlines { get; }
    }

    public interface Series
    {
        string Name { get; set; }
        object Delete();
    }
}
