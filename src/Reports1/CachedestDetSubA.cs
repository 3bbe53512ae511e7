/*
 * Wraps the estDetSubA report for the Crystal cached-report mechanism, which reads the fixed cache
 * settings below, calls CreateReport for report instances and keys them with
 * GetCustomizedCacheKey.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;

using System.Drawing.Imaging;
using System.ComponentModel;


namespace Esta14.Reports1
{
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedestDetSubA : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedestDetSubA() { }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool IsCacheable { get { return true; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo { get { return false; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut { get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; } set { } }

        public virtual ReportDocument CreateReport()
        {
            // Each call builds a new report and hands it this component's Site, so it joins the
            // same container as its wrapper.
            estDetSubA rpt = new estDetSubA();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Nothing from the request goes into the key: null is returned every time.
            string key = null;
            return key;
        }
    }
}
