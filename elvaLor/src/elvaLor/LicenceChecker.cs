/*
 * Checks a licence key against the processor it runs on. VerifyLicence reads the serial number
 * from the console "ver" output and the MAC address, and builds a salted identity string from
 * each. ComputeLicenceKey turns each identity into a key, and the licence passes if it equals
 * either one, serial first. Failures to read, hash or compare are caught and logged and end in
 * false.
 */
using System;
using Crestron.SimplSharp;							// For Basic SIMPL# Classes
using Crestron.SimplSharp.CrestronIO;
using Crestron.SimplSharp.CrestronXml;
using Crestron.SimplSharp.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace elvaLor
{
    internal static class LicenceChecker
    {
        /// <summary>
        /// The 16-byte MD5 hash of the ASCII bytes gives 32 four-bit values, each mapped to one
        /// alphabet character, so the key always has 32 characters in 8 groups of 4 joined by 7
        /// dashes (39 characters).
        /// </summary>
        internal static string ComputeLicenceKey(string uniqueID)
        {
            MD5 md5Hash = MD5.Create();
            byte[] key = md5Hash.ComputeHash(System.Text.Encoding.ASCII.GetBytes(uniqueID));

            char[] alphabet = { 'A', 'C', 'E', 'G', 'J', 'L', 'N', 'P', 'R', 'T', 'V', 'X', 'B', 'D', 'F', 'H' };
            var sb = string.Empty;
            for (int i = 0; i < 32; i++)
            {
                var bytePos = key[i / 2];
                // Even i takes the high nibble and odd i the low one: for key[0] = 0x3A, i = 0
                // picks alphabet[3] and i = 1 picks alphabet[10]; a dash follows i = 3, 7, up to
                // 27.
                var nibblePos = (i % 2 == 0) ? bytePos >> 4 : bytePos & 0xF;
                sb = sb + alphabet[nibblePos];
                if (i%4 == 3 && i != 31)
                    sb = sb + "-";
            }
            return sb;
        }

        internal static bool VerifyLicence(string uniqueIdSalt, string hardwareIdSalt, string licenceKey, bool reportOnFailure)
        {
            string sysid = String.Empty;
            string hostname = String.Empty;

            // read system ID
            try
            {
                string out_str = String.Empty;
                if (CrestronConsole.SendControlSystemCommand("ver", ref out_str))
                {
                    // Captures the text after '#' inside the square brackets of the version output
                    // as the processor serial number; if there is no match, sysid stays empty.
                    Regex reg = new Regex(@".+?\[.+#(.+?)\]");
                    Match m = reg.Match(out_str);
                    if (m.Success)
                    {
                        if (m.Groups[1].Value != null)
                        {
                            sysid = m.Groups[1].Value;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                if (reportOnFailure)
                    ErrorLog.Warn("{0}: Unable to resolve processor serial number: {1}", uniqueIdSalt, e.Message);
            }

            // read ethernet
            try
            {
                hostname = CrestronEthernetHelper.GetEthernetParameter(CrestronEthernetHelper.ETHERNET_PARAMETER_TO_GET.GET_MAC_ADDRESS, 0);
                // Lower-cased and stripped of '.', '-' and ':' so the MAC gives the same identity
                // whatever separator the platform returns.
                hostname = hostname.ToLower();
                hostname = hostname.Replace(".", String.Empty);
                hostname = hostname.Replace("-", String.Empty);
                hostname = hostname.Replace(":", String.Empty);
            }
            catch (Exception e)
            {
                if (reportOnFailure)
                    ErrorLog.Warn("{0}: Unable to resolve processor MAC address: {1}", uniqueIdSalt, e.Message);
            }

            // Verification stops here only when both identities are unknown; one of them is enough
            // to go on.
            if (((String.IsNullOrEmpty(sysid)) && (String.IsNullOrEmpty(hostname))))
            {
                if (reportOnFailure)
                    ErrorLog.Error("{0}: Cannot verify licence [{1}] - unable to continue", uniqueIdSalt, licenceKey);
                return false;
            }

            try
            {
                // generate md5 hash
                string uniqueId = string.Format("{0}{1}{2}", uniqueIdSalt.ToLower().Trim(), sysid.ToLower(), hardwareIdSalt.ToLower().Trim());
                string licSysid = elvaLor.LicenceChecker.ComputeLicenceKey(uniqueId);

                string uniqueId2 = string.Format("{0}{1}{2}", uniqueIdSalt.ToLower().Trim(), hostname.ToLower(), hardwareIdSalt.ToLower().Trim());
                string licEth = elvaLor.LicenceChecker.ComputeLicenceKey(uniqueId2);

                // Keys are generated in upper case, so the supplied licence matches regardless of
                // case but must have its dashes in the same places; a null licence throws here and
                // ends in the catch below.
                if (licSysid == licenceKey.ToUpper())
                {
                    // Success is logged whatever reportOnFailure says; that flag only silences
                    // failure messages.
                    ErrorLog.Notice("{0}: Licence verification successful against processor serial number", uniqueIdSalt);
                    return true;
                }

                if (licEth == licenceKey.ToUpper())
                {
                    ErrorLog.Notice("{0}: Licence verification successful against processor MAC address", uniqueIdSalt);
                    return true;
                }
                
                // licence key did not match MAC or serial
                if (reportOnFailure)
                    ErrorLog.Error("{0}: Licence verification failed [{1}] for MAC '{2}'", uniqueIdSalt, licenceKey, hostname);
            }
            catch (Exception e)
            {
                if (reportOnFailure)
                    ErrorLog.Error("{0}: Licence verification failed [{1}] for MAC '{2}': {3}", uniqueIdSalt, licenceKey, hostname, e.Message);
            }

            return false;
        }
    }
}
