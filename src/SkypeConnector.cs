using SKYPE4COMLib;

namespace nsSkypeConnector
{
    public delegate void Connector_AttachStatusEventHandler(TAttachmentStatus Status);

    /// <summary>
    /// Attaches to the Skype client and reports each status of the attachment.
    /// </summary>
    public class ConnectorClass
    {
        public Skype o_Skype;
        public event Connector_AttachStatusEventHandler Connector_AttachStatus;

        public ConnectorClass()
        {
            o_Skype = new Skype();
            o_Skype.AttachmentStatus += new _ISkypeEvents_AttachmentStatusEventHandler(Skype_AttachmentStatus);
            // Protocol 7, without waiting: the status comes back through the event
            o_Skype.Attach(7, false);
        }

        private void Skype_AttachmentStatus(TAttachmentStatus Status)
        {
            if (Connector_AttachStatus != null)
            {
                Connector_AttachStatus(Status);
            }
            // The Skype client started after the program: attach to it now
            if (Status == TAttachmentStatus.apiAttachAvailable)
            {
                o_Skype.Attach(7, false);
            }
        }
    }
}
