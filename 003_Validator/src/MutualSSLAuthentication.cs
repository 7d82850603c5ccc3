/*
 * Sends a register or unregister request to the product server over TLS with a client certificate
 * and returns the reply body. RunClient loads the client certificate from resources and connects
 * to Regime.m_productServer on port 443. It then checks the server through
 * RemoteCertificateValidationCallback against an embedded CA and writes a hand-built HTTP/1.1 GET
 * with the product, key and hardware identifiers. ReadMessage reads until the server closes the
 * connection, and ChunkedParser extracts the body. Failures come back as fixed error strings
 * rather than exceptions, so callers must compare the returned text.
 */
using System;
using System.Net.Sockets;
using System.Net.Security; 
using System.Text;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using Validator.Properties;//You can use the setting from Properties instead of creating it in runtime.

namespace Validator
{
    class MutualSSLAuthentication
    {
        /// <summary>
        /// When type is true the request goes to /product/reg; when false, to /product/unreg with
        /// the same query parameters.
        /// </summary>
        public static string RunClient(bool type, string productName, string version, string serialNumber, string uuid, string cpu_id, string main_board_id, string hdd_id, string mac_address)
        {
            //Certificate client
            byte[] rawCert = Resources.RegimeClientSSLKey;
            string characteristic = "<CLIENT_CERT_PASSWORD>";
            // The certificate is loaded before the try block, so a failure here throws to the
            // caller instead of returning an error string.
            X509Certificate2 certClient = new X509Certificate2(rawCert, characteristic);
            X509Certificate2Collection certCollection = new X509Certificate2Collection(certClient);

            //Using TcpClient connect to a server and get the NetworkStream
            string serverName = Regime.m_productServer;
            int port = 443;

            try
            {
                // A null server name, for example when Regime.ReadConfig has not run, throws here
                // and ends in the error string below.
                TcpClient tcpClient = new TcpClient(serverName, port);
                SslStream sslStream = new SslStream(tcpClient.GetStream(), false, new RemoteCertificateValidationCallback(RemoteCertificateValidationCallback));
                try
                {
                    // The callback ignores sslPolicyErrors and makes the accept decision on its
                    // own.
                    sslStream.AuthenticateAsClient(serverName, certCollection, SslProtocols.Default, true);
                }
                catch (AuthenticationException ex)
                {
                    Tools.WriteLog("RunClient() AuthenticationException " + ex.Message);
                    if (ex.InnerException != null)
                    {
                        Tools.WriteLog("RunClient() Authentication Inner exception " + ex.InnerException.Message);
                    }

                    return "Client connect to Server error";
                }

                //About sending server API
                StringBuilder messageData = new StringBuilder();
                if (type == true)
                {
                    // Only product and version are logged; the key and hardware IDs are not.
                    Tools.WriteLog("API reg?product=" + Uri.EscapeDataString(productName) + "&version=" + Uri.EscapeDataString(version));
                    // Each value is URI-escaped so characters such as & or spaces cannot break the
                    // query; for example, "a b" becomes "a%20b". A null argument makes
                    // EscapeDataString throw, which ends in the error string.
                    string strAPIGetPath = "/product/reg?product=" + Uri.EscapeDataString(productName)
                                            + "&version=" + Uri.EscapeDataString(version)
                                            + "&key=" + Uri.EscapeDataString(serialNumber)
                                            + "&uuid=" + Uri.EscapeDataString(uuid)
                                            + "&cpu_id=" + Uri.EscapeDataString(cpu_id)
                                            + "&mb_id=" + Uri.EscapeDataString(main_board_id) 
                                            + "&hdd_id=" + Uri.EscapeDataString(hdd_id)
                                            + "&mac=" + Uri.EscapeDataString(mac_address);
                    messageData.Append("GET " + strAPIGetPath + " HTTP/1.1" + "\r\n");
                }
                else
                {
                    Tools.WriteLog("API unreg?product=" + Uri.EscapeDataString(productName) + "&version=" + Uri.EscapeDataString(version));
                    string strAPIGetPath = "/product/unreg?product=" + Uri.EscapeDataString(productName)
                                            + "&version=" + Uri.EscapeDataString(version)
                                            + "&key=" + Uri.EscapeDataString(serialNumber)
                                            + "&uuid=" + Uri.EscapeDataString(uuid)
                                            + "&cpu_id=" + Uri.EscapeDataString(cpu_id)
                                            + "&mb_id=" + Uri.EscapeDataString(main_board_id)
                                            + "&hdd_id=" + Uri.EscapeDataString(hdd_id)
                                            + "&mac=" + Uri.EscapeDataString(mac_address);

                    messageData.Append("GET " + strAPIGetPath + " HTTP/1.1" + "\r\n");
                }
                // AppendLine writes Environment.NewLine, which is \r\n on Windows as HTTP
                // requires. The Host header omits the port because 443 is the default for HTTPS.
                messageData.AppendLine(string.Format("Host: {0}", serverName));//port=443 can't join.
                // "close" makes the server end the connection after replying, and ReadMessage
                // relies on that to know where the response ends.
                messageData.AppendLine(string.Format("Connection: {0}", "close"));//close or keep-alive
                // The blank line ends the headers; the GET request has no body.
                messageData.AppendLine();

                byte[] messsage = Encoding.UTF8.GetBytes(messageData.ToString());
                sslStream.Write(messsage, 0, messsage.Length);

                sslStream.Flush();

                string returnString = ReadMessage(sslStream);

                tcpClient.Close();

                Tools.WriteLog("API return " + returnString);
                return returnString;
            }
            catch (Exception e)
            {
                Tools.WriteLog("Client connect to Server error " + e.Message);
                return "Client connect to Server error";
            }
           

        }

        //Callback for verify the certificate during authentication process
        private static bool RemoteCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Builds a chain from the server certificate with the embedded CA in the extra store.
            // The server is accepted only if the last chain element's thumbprint equals that CA's,
            // for example server → intermediate → CA.
            try
            {
                byte[] bytes = Resources.RegimeCA;
                X509Certificate2 caCert = new X509Certificate2(bytes);
                X509Chain ctmChain = new X509Chain();
                ctmChain.ChainPolicy.ExtraStore.Add(caCert);
                ctmChain.ChainPolicy.VerificationFlags = X509VerificationFlags.NoFlag;
                // Do not check the revocation list, for it might connect to network, and will cost time
                ctmChain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                ctmChain.ChainPolicy.RevocationFlag = X509RevocationFlag.ExcludeRoot;
                // The boolean result of Build is ignored; only the chain's last element is
                // compared.
                ctmChain.Build(new X509Certificate2(certificate));

                return ctmChain.ChainElements[ctmChain.ChainElements.Count - 1].Certificate.Thumbprint == caCert.Thumbprint ;
            } catch (Exception e)
            {
                Tools.WriteLog("RemoteCertificateValidationCallback() Exception " + e.Message);
                return false;
            }
           
        }

        //read message from server
        private static string ReadMessage(SslStream sslStream)
        {
            // Read the message sent by the server until the connection is closed.
            byte[] buffer = new byte[2048];
            StringBuilder stringBuilder = new StringBuilder();
            // The loop ends when Read returns 0 because the connection closed, or when an
            // exception sets bytes to 0.
            int bytes = -1;
            do
            {
                try
                {
                    bytes = sslStream.Read(buffer, 0, buffer.Length);
                    stringBuilder.Append(Encoding.UTF8.GetString(buffer, 0, bytes) );

                }
                catch (Exception e)
                {
                    Tools.WriteLog("ReadMessage() Exception " + e.Message);
                    bytes = 0;
                }
            }
            while (bytes != 0);

            string strGet = stringBuilder.ToString();

            StringBuilder messageData = new StringBuilder();
            
            // Only a "HTTP/1.1 200 OK" reply is passed on. Any other reply is logged and replaced
            // with a fixed message.
            if (strGet.Contains("HTTP/1.1 200 OK"))
            {
                return ChunkedParser(strGet);                
            }
            else
            {
                Tools.WriteLog("ReadMessage() server response " + strGet);
                return "ReadMessage() Message error";                
            }       
        }

        //decode "Transfer-Encoding: chunked" message types 
        private static string ChunkedParser(string orginData)
        {
            // The body starts after the first blank line, and its first line is the chunk size in
            // hex. For example, "1a\r\n…" gives 26, and the next 26 characters are returned. Only
            // this first chunk is read, and a reply that is not chunked makes Convert throw, which
            // RunClient's catch turns into the error string.
            string search_at_location = orginData.Substring(orginData.IndexOf("\r\n\r\n") + 4);
            int get_hex_output = Convert.ToInt32(search_at_location.Substring(0, search_at_location.IndexOf("\r\n")), 16);
            string messages = search_at_location.Substring(search_at_location.IndexOf("\r\n") + 2);

            char[] get_messages = messages.ToCharArray();
            string output_decoder = "";

            for (int i=0; i<get_hex_output; i++)
            {
                output_decoder = output_decoder + get_messages[i];
            }
            
            return output_decoder;
        }
    }
}
