/*
 * Sends one high-priority HTML email through an SMTP server named by the caller, logging in with
 * the given account and password. EnviarCorreo builds the message, adds each recipient that parses
 * from a ';'-separated list, then configures the client and sends synchronously, so the caller
 * waits until the send finishes or throws. Nothing is caught around the send itself.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace G3InboundAPP.Globales
{
    public class Correo
    {
        public static void EnviarCorreo(string origen,
                                        string destinos,
                                        string asunto,
                                        string cuerpo,
                                        string smtphost,
                                        int smtppuerto,
                                        string smtpcorreo,
                                        string smtppass,
                                        string Ssl)
        {
            MailMessage email = new MailMessage();
            // An unparseable or null sender address throws here, before any recipient is read.
            email.From = new MailAddress(origen);
            // Recipients are separated by ';'. An address that fails to parse, such as an empty
            // entry left by a trailing ';', is skipped, and the addresses after it are still added.
            foreach (string correo in destinos.Split(';'))
            {
                try
                {
                    email.To.Add(new MailAddress(correo));
                }
                catch (Exception)
                { }
            }
            email.Priority = MailPriority.High;
            email.IsBodyHtml = true;
            email.Subject = asunto;
            email.Body = cuerpo;

            SmtpClient smtp;
            smtp = new SmtpClient();
            smtp.Host = smtphost;
            smtp.Port = smtppuerto;
            smtp.Credentials = new NetworkCredential(smtpcorreo, smtppass);

            // TLS is on only when Ssl is exactly "Si"; any other text, including other casing or
            // null, turns it off.
            if (Ssl == "Si")
            {
                smtp.EnableSsl = true;
            }
            else
            {
                smtp.EnableSsl = false;
            }

            smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
            smtp.Send(email);
        }
    }
}
