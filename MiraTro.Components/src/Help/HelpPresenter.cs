/*
 * Opens help content for a control through Windows Forms Help.ShowHelp: the local help file at a
 * chosen topic, a PDF help file, or fixed web pages. ShowHelp goes through ShowHelpTopic, which
 * falls back to the online help page when the local help file is missing.
 */
using System.IO;
using System.Windows.Forms;
using MiraTro.Components.Branding;


namespace MiraTro.Components.Help
{
    public class HelpPresenter
    {

        /// <summary>
        /// Behaves like ShowHelpTopic with no topic. It opens the help file at its default page, or
        /// the online help when the file is absent.
        /// </summary>
        public static void ShowHelp(Control sender)
        {
            ShowHelpTopic(sender, null);
        }

        public static void ShowWebHelp(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example/online-help");
        }

        public static void ShowPdfHelpFile(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, ccNameFactory.PDF_HELP_FILE);
        }

        public static void ShowCustomerSupportWebPage(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example/support");
        }

        public static void ShowDownloadsWebPage(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example/customer-support/downloads/");
        }

        public static void ShowIrsSupportWebPage(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example/products/personal-taxes/");
        }

        public static void ShowCompanyWebPage(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example");
        }

        public static void ShowTutorialsWebPage(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example/tutorials");
        }


        /// <summary>
        /// When the help file exists, a null topic or one with an empty Url opens the file at its
        /// default page. Otherwise the Url names the page opened through HelpNavigator.Topic.
        /// File.Exists resolves a relative file name against the current working directory.
        /// </summary>
        public static void ShowHelpTopic(Control sender, HelpTopic topic)
        {
            string sFilename = ccNameFactory.HELP_FILE;
            if (File.Exists(sFilename))
            {
                if(topic == null || string.IsNullOrEmpty(topic.Url))
                {
                    System.Windows.Forms.Help.ShowHelp(sender, sFilename);
                    return;
                }
                System.Windows.Forms.Help.ShowHelp(sender, sFilename, HelpNavigator.Topic, topic.Url);
                return;
            }

            // since we couldn't find the help file, take them to the help topics online instead
            System.Windows.Forms.Help.ShowHelp(sender, "http://www.vendor.example/online-help");
        }

        public static void ShowNeatOnlineStore(Control sender)
        {
            System.Windows.Forms.Help.ShowHelp(sender, ccNameFactory.ONLINE_STORE_URL);
        }

    }
}
