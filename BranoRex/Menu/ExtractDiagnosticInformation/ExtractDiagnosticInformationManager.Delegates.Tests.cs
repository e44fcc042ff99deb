namespace BranoRex.Menu.ExtractDiagnosticInformation
{
    /// <summary>
    /// Same signature as ProgressBarEventHandler in BranoRex.Menu.Tester, yet the two delegate
    /// types are not interchangeable.
    /// </summary>
    public delegate void ProgressBar(object sender, ProgressBarEventArgs e);
}
