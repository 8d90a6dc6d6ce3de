/*
 * Checks, through the shared form, that the status strip follows the attachment status sent to
 * Skype as text commands, including the automatic re-attach once the client reports it is
 * available.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

[Collection("Form")]
public class ConnectorTests
{
    private readonly FormFixture app;

    public ConnectorTests(FormFixture app)
    {
        this.app = app;
    }

    [Fact]
    public void StatusStripShowsEachAttachStatusOfTheSkypeClient()
    {
        Assert.Equal("Connected to Skype; Recording: OFF", app.StatusAtStart);

        app.Form.Connector.o_Skype.Command("status apiAttachNotAvailable");
        Assert.True(FormFixture.Wait(() => app.Status() == "Could not connect to Skype"), app.Status());
        Assert.Equal(Color.Red, app.Ui(() => app.Find<StatusStrip>("statusStrip").BackColor));

        // Available makes ConnectorClass attach again, and its success restores the connected
        // text. The recorder part is read live because other tests may leave recording on.
        app.Form.Connector.o_Skype.Command("status apiAttachAvailable");
        Assert.True(FormFixture.Wait(() => app.Status() == "Connected to Skype; Recording: " + app.Form.Recorder.RecorderStatus), app.Status());
    }
}
