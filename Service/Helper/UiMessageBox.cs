namespace Service.Helper;

/// <summary>
/// The message boxes of the tester jobs' worker threads. Under Mono a form shown from a worker
/// thread paints on the X display beside the UI thread, which corrupts it (the process aborts or
/// every window hangs), so the box is shown on the thread of the first open form, the main
/// window, while the worker waits for the answer.
/// </summary>
public static class UiMessageBox
{
    public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        Form ui = Application.OpenForms.Count > 0 ? Application.OpenForms[0] : null;
        if (ui != null && ui.InvokeRequired)
            return (DialogResult)ui.Invoke(new Func<DialogResult>(() => MessageBox.Show(text, caption, buttons, icon)));
        return MessageBox.Show(text, caption, buttons, icon);
    }
}
