// Stand-in for SendFileTo.MAPI, the wrapper of the Windows mail client (Simple MAPI), which these
// machines lack. It hands the message that the program builds to this machine's stand-in for the
// mail program, standard output: recipients, subject, body, attached files, and whether it was
// sent directly or shown to the user for confirmation.
using System;
using System.Collections.Generic;

namespace SendFileTo
{
    public class MAPI
    {
        private readonly List<string> _recipients = new List<string>();
        private readonly List<string> _attachments = new List<string>();

        public bool AddRecipientTo(string email)
        {
            _recipients.Add(email);
            return true;
        }

        public void AddAttachment(string strAttachmentFileName)
        {
            _attachments.Add(strAttachmentFileName);
        }

        public int SendMailPopup(string strSubject, string strBody)
        {
            return SendMail(strSubject, strBody, "shown for confirmation");
        }

        public int SendMailDirect(string strSubject, string strBody)
        {
            return SendMail(strSubject, strBody, "sent directly");
        }

        private int SendMail(string strSubject, string strBody, string how)
        {
            Console.WriteLine("MAPI message, " + how);
            Console.WriteLine("To: " + string.Join("; ", _recipients));
            Console.WriteLine("Subject: " + strSubject);
            foreach (string attachment in _attachments)
                Console.WriteLine("Attachment: " + attachment);
            Console.WriteLine();
            Console.WriteLine(strBody);
            Console.Out.Flush();
            return 0;
        }
    }
}
