// Stand-in for the system mail window (Simple MAPI) that the tool opens after saving the bus
// configuration. It is not the real mail class: SendMailPopup prints the composed mail to standard
// output instead of handing it to a mail program.
using System;
using System.Collections.Generic;

namespace SendFileTo
{
    public class MAPI
    {
        List<string> attachments = new List<string>();
        List<string> recipients = new List<string>();

        public void AddAttachment(string strAttachmentFileName)
        {
            attachments.Add(strAttachmentFileName);
        }

        public void AddRecipientTo(string email)
        {
            recipients.Add(email);
        }

        public int SendMailPopup(string strSubject, string strBody)
        {
            Console.WriteLine("To: " + string.Join(", ", recipients));
            Console.WriteLine("Subject: " + strSubject);
            Console.WriteLine("Attachments: " + string.Join(", ", attachments));
            Console.WriteLine();
            Console.WriteLine(strBody);
            return 0;
        }
    }
}
