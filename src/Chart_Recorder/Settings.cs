using System.Linq;
using System.Net.Mail;

namespace Chart_Recorder
{
    public class Settings
    {
        protected EMAIL setup;
        private SmtpClient smtpclient;

        public Settings(string smtp, string to, string subj, string from)
        {
            setup.smtp = smtp;
            setup.to = to;
            setup.subject = subj;
            setup.from = from;
        }

        public bool Sendmail(string message)
        {
            // Any exception, such as a bad host or rejected address, is swallowed and reported
            // only as false, so the cause is lost.
            try
            {
                // A new client is built on every send from the current server setting, and is
                // disposed after it.
                using(smtpclient = new SmtpClient(setup.smtp))
                    smtpclient.Send(setup.from, setup.to, setup.subject, message);
            }
            catch
            {
                return false;
            }
            return true;
        }
    }
}
