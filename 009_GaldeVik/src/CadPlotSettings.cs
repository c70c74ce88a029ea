/*
 * Copies the values of a Teigha PlotSettings object into plain settable properties: printer
 * configuration, media name, rotation, plot type, window corners, origin, centering, scale and
 * paper units, plus a flag for including the drawing title. The two-argument constructor reads
 * everything from a PlotSettings instance. The parameterless one leaves defaults so that callers
 * can fill the properties one by one. Only strings, doubles, bools and enums are stored, so no
 * reference to the source PlotSettings is kept.
 */
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace GaldeVik
{
    public class CadPlotSettings
    {
        /// <summary>
        /// Leaves strings null, numbers zero, flags false and enums at their zero value.
        /// </summary>
        public CadPlotSettings() { }

        public CadPlotSettings(PlotSettings teighaPlotSettings, bool includeDrawingTitleInPlot)
        {
            this.PlotConfigurationName      = teighaPlotSettings.PlotConfigurationName;
            this.CanonicalMediaName         = teighaPlotSettings.CanonicalMediaName;
            this.PlotRotation               = teighaPlotSettings.PlotRotation;
            this.PlotType                   = teighaPlotSettings.PlotType;
            // The window area is split into four doubles, taking the min and max corners as the
            // source holds them without reordering.
            this.PlotWindowAreaMinX         = teighaPlotSettings.PlotWindowArea.MinPoint.X;
            this.PlotWindowAreaMinY         = teighaPlotSettings.PlotWindowArea.MinPoint.Y;
            this.PlotWindowAreaMaxX         = teighaPlotSettings.PlotWindowArea.MaxPoint.X;
            this.PlotWindowAreaMaxY         = teighaPlotSettings.PlotWindowArea.MaxPoint.Y;
            this.PlotOriginX                = teighaPlotSettings.PlotOrigin.X;
            this.PlotOriginY                = teighaPlotSettings.PlotOrigin.Y;
            this.PlotCentered               = teighaPlotSettings.PlotCentered;

            this.UseStandardScale           = teighaPlotSettings.UseStandardScale;
            this.StdScaleType               = teighaPlotSettings.StdScaleType;
            // The custom scale keeps numerator and denominator apart, for example 1 and 100 for
            // 1:100. Nothing is divided here, so a zero denominator does not fail at this point.
            this.CustomPrintScaleNumerator  = teighaPlotSettings.CustomPrintScale.Numerator;
            this.CustomPrintScaleDenominator= teighaPlotSettings.CustomPrintScale.Denominator;
            this.PlotPaperUnits             = teighaPlotSettings.PlotPaperUnits;

            // The caller's title flag applies only to model-space settings; for layout settings it
            // is forced to false, whatever was passed.
            if (teighaPlotSettings.ModelType)
                this.IncludeDrawingTitleInPlot = includeDrawingTitleInPlot;

            else
                this.IncludeDrawingTitleInPlot = false;
        }


        public string PlotConfigurationName
        {
            get;
            set;
        }

        public string CanonicalMediaName
        {
            get;
            set;
        }

        public PlotRotation PlotRotation
        {
            get;
            set;
        }

        public PlotType PlotType
        {
            get;
            set;
        }

        public double PlotWindowAreaMinX
        {
            get;
            set;
        }

        public double PlotWindowAreaMinY
        {
            get;
            set;
        }

        public double PlotWindowAreaMaxX
        {
            get;
            set;
        }

        public double PlotWindowAreaMaxY
        {
            get;
            set;
        }

        public double PlotOriginX
        {
            get;
            set;
        }

        public double PlotOriginY
        {
            get;
            set;
        }

        public bool PlotCentered
        {
            get;
            set;
        }

        public bool UseStandardScale
        {
            get;
            set;
        }

        public StdScaleType StdScaleType
        {
            get;
            set;
        }

        public double CustomPrintScaleNumerator
        {
            get;
            set;
        }

        public double CustomPrintScaleDenominator
        {
            get;
            set;
        }

        public PlotPaperUnit PlotPaperUnits
        {
            get;
            set;
        }

        public bool IncludeDrawingTitleInPlot
        {
            get;
            set;
        }

    }

}
