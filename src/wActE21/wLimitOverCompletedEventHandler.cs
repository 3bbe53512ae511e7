namespace Esta14.wActE21 {
    ///<remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.9149")]
    public delegate void wLimitOverCompletedEventHandler(object sender, wLimitOverCompletedEventArgs e);
}
