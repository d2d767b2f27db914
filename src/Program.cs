/*
 * Sets each NoticeDialog element under Allprofiles/Profiles/ProfileData/ProfileProperties to
 * "true" in the XML file named by the first argument, and overwrites that file. Main checks the
 * argument, and ProfileChange loads, edits and saves the file.
 */
using System;
using System.Xml;

namespace Caltetix.ProfileChg
{
    class Program
    {
        static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("Paramter(filename) can not be null." +
                "\n ProfileChg filename.");
                System.Environment.Exit(-1);
            }
            Console.WriteLine("FileName: {0}", args[0]);
            ProfileChange(args[0]);
        }

        static void ProfileChange(string filename)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps Load from fetching external resources the file references,
                // such as a DTD.
                doc.XmlResolver = null;
                doc.Load(filename);

                XmlNodeList list = doc.SelectNodes(
                    "//Allprofiles" +
                    "/Profiles" +
                    "/ProfileData" +
                    "/ProfileProperties" +
                    "/NoticeDialog");

                foreach (XmlNode node in list)
                {
                    // true.ToString() gives "True", and ToLower makes it "true".
                    node.InnerText = true.ToString().ToLower();
                }
                // Save also runs when nothing matched, so the file is rewritten either way.
                doc.Save(filename);
            }
            catch (Exception e)
            {
                // Load, select and save errors are reported, and the process exits with code -1.
                Console.Error.WriteLine(e.Message);
                System.Environment.Exit(-1);
            }
        }
    }
}
