/*
 * Wraps the estMatLabSumm report for the Crystal cached-report mechanism, which reads the fixed
 * cache settings here and calls CreateReport to obtain report instances.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;

using System.Drawing.Imaging;
using System.ComponentModel;


namespace Esta14.Reports1
{
    [System.Drawing.ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedestMatLabSumm : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        public CachedestMatLabSumm() { }

        /// <summary>
        /// The getter always answers true and the setter discards any assigned value, so the
        /// component cannot be switched to uncacheable.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable { get { return true; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool ShareDBLogonInfo { get { return false; } set { } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual TimeSpan CacheTimeOut { get { return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT; } set { } }

        public virtual ReportDocument CreateReport()
        {
            // A new estMatLabSumm per call, given this component's Site.
            estMatLabSumm rpt = new estMatLabSumm();
            rpt.Site = this.Site;
            return rpt;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No request data goes into the key: null is returned in every case.
            string key = null;
            return key;
        }
    }
}
