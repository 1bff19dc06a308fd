/*
 * Declares delegate types whose signatures each pair a Windows Forms control (chart, button,
 * label, progress bar or text box) with the values or flag to apply to it, so methods matching
 * them can be passed around and called through these types.
 */
namespace ToolConnect
{
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// Takes the chart with an integer sample array, an index and sampling rate, plus electrode
    /// count and dimension.
    /// </summary>
    public delegate void processCHART(Chart CHART, int[] x, int k, int beginning, int standing, float fs, int number_electrodes, int dim);

    /// <summary>
    /// Takes the chart plus color, marker style and pointer size for the final series rendering.
    /// </summary>
    public delegate void processCHARTfinal(Chart CHART, System.Drawing.Color colorss, int standing, float fs, int number_electrodes, string markerstyle, int sizepointer);

    public delegate void upbutton(Button button, bool state);

    public delegate void updateCHART(Chart CHART, bool state);

    public delegate void updateProgressbar2(bool state, ProgressBar progressbar);

    public delegate void updateTextbox(string str, TextBox textbox);

    public delegate void updateTextboxstate(string str, TextBox textbox, bool state);

    public delegate void updateprogressbar(int step, ProgressBar progressbar);

    public delegate void updatetextbox(bool state, TextBox textbox);

    public delegate void uplabel(Label lab, bool state);

    public delegate void upprogressbar_marquee(ProgressBar progressbar, bool state);
}
