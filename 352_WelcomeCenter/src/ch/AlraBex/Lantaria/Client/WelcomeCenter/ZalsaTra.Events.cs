/*
 * Handles the browser events of the welcome center form. When a page finishes loading, it finds
 * out which page it is from a marker element and passes control to the matching register method,
 * which attaches the handlers below to that page's elements. Application links show a description,
 * enlarge their image and refresh the recent project area on hover, shrink on leave, and start
 * their program on click. Menu images swap their source on hover. File and data example links
 * launch the entry stored under the element's id. Each handler logs and shows any exception
 * instead of letting it escape the event.
 */
using System;
using System.Windows.Forms;
using System.IO;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.WelcomeCenter
{
    public partial class ZalsaTra
    {
        #region Event Handlers for WelcomeCenter DocumentCompleted Page.
        /// <summary>
        /// Raised for every completed document, frames included; the marker ids are tested in order
        /// and the first one found picks the page, so a document carrying none of them registers
        /// nothing.
        /// </summary>
        private void OnDocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            try
            {
                //Home Page
                if (m_webBrowser.Document.GetElementById(HOMEPAGE_ID) != null)
                {
                    RegisterHomePage();
                }
                //Getting Started Page
                else if (m_webBrowser.Document.GetElementById(SP_GETTINGSTARTED_ID) != null)
                {
                    RegisterGettingStartedPage();
                }
                //Documentation Page
                else if (m_webBrowser.Document.GetElementById(SP_DOCUMENTATION_ID) != null)
                {
                    RegisterDocumentationPage();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from any register step end here and are logged and reported, so a
                // page that fails to register does not raise out of the browser event.
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }
        #endregion

        #region Application Links 
        private void OnAppLinkMouseOver(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement enterLink = sender as HtmlElement;
                // Every reference is checked before use; the m_appInfo indexer raises for an id
                // that has no entry, which lands in the catch below, so only the application ids
                // set up at construction get through.
                if (enterLink != null && enterLink.Id != null && m_descriptionText != null
                    && m_appInfo != null && m_appInfo[enterLink.Id] != null
                    && !String.IsNullOrEmpty(m_appInfo[enterLink.Id].AppInfo.DescriptionText))
                {
                    m_descriptionText.InnerHtml = m_appInfo[enterLink.Id].AppInfo.DescriptionText;
                    // The description text is replaced first, then the image grows and the
                    // application's own field object refreshes the recent project area.
                    GrowAppLinkImage(enterLink);
                    m_appInfo[enterLink.Id].RefreshProjectDatabaseArea(m_webBrowser, m_recentProjectArea);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        private void OnAppLinkMouseLeave(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement leaveLink = sender as HtmlElement;
                // Leave does not require a description, so the image shrinks back even for an
                // application whose description is empty.
                if (leaveLink != null && leaveLink.Id != null && m_descriptionText != null
                    && m_appInfo != null && m_appInfo[leaveLink.Id] != null)
                {
                    ShrinkAppLinkImage(leaveLink);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        private void OnAppLinkClick(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement appLink = sender as HtmlElement;

                // Besides a program file name, the recent project area must have been found, so
                // clicks before the home page has been registered do nothing.
                if (appLink != null && appLink.Id != null && m_descriptionText != null
                    && m_appInfo != null && m_appInfo[appLink.Id] != null
                    && !String.IsNullOrEmpty(m_appInfo[appLink.Id].AppInfo.AppFileName)
                    && m_recentProjectArea != null)
                {
                    // The clicked id is remembered before the program is started from the bin
                    // folder.
                    m_selectedId = appLink.Id;
                    ApplicationHelper.OpenApplication(
                        ApplicationHelper.GetFullApplicationPath(LantariaEnvironment.SpecialFolder.Bin, m_appInfo[appLink.Id].AppInfo.AppFileName),
                        Properties.Resources.Msg_OpenApplication_Error,
                        true
                        );
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }
        #endregion

        #region Main Menu
        private void OnMenuLinkMouseLeave(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement leaveLink = sender as HtmlElement;


                // Only image elements are changed; every occurrence of the suffix is removed from
                // the source, which undoes what OnMenuLinkMouseOver appends.
                if (leaveLink != null && leaveLink.TagName == "IMG")
                {
                    const string ATTRIBUTE = "src";

                    string linkValue = leaveLink.GetAttribute(ATTRIBUTE);
                    linkValue = linkValue.Replace("-over", "");


                    leaveLink.SetAttribute(ATTRIBUTE, linkValue);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        private void OnMenuLinkMouseOver(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement enterLink = sender as HtmlElement;

                if (enterLink != null && enterLink.TagName == "IMG")
                {
                    const string ATTRIBUTE = "src";
                    const string PATTERN = "-over";
                    string linkValue = enterLink.GetAttribute(ATTRIBUTE);

                    // The suffix is appended to the end of the current source string.
                    enterLink.SetAttribute(ATTRIBUTE, linkValue + PATTERN);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }
        #endregion

        #region File Links Click of Getting Started and Documentation
        //Event handler for "File Links" in Getting Started and Documentation Page.
        private void OnFileLinkClick(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement file = sender as HtmlElement;
                // The id selects the entry built by InitFilePathTable; program, parameters and
                // working directory all come from that entry, and false is passed where the
                // application click passes true.
                if (file != null && file.Id != null && m_filePaths != null
                    && !string.IsNullOrEmpty(m_filePaths[file.Id].AppFileName)
                    )
                {
                    ApplicationHelper.OpenApplication(m_filePaths[file.Id].AppFileName, m_filePaths[file.Id].Paramters, m_filePaths[file.Id].WorkingDirectory, Properties.Resources.Msg_OpenApplication_Error, false);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }

        private void OnDataExampleLinkClick(object sender, HtmlElementEventArgs e)
        {
            try
            {
                HtmlElement file = sender as HtmlElement;
                // Ids here are the keys of m_dataExamplePaths, which BuildDataExampleLinks also
                // used as the image ids, so each generated image launches its own example
                // configuration.
                if (file != null && file.Id != null && m_dataExamplePaths != null
                    && !string.IsNullOrEmpty(m_dataExamplePaths[file.Id].AppFileName)
                    )
                {
                    ApplicationHelper.OpenApplication(m_dataExamplePaths[file.Id].AppFileName,
                        m_dataExamplePaths[file.Id].Paramters, m_dataExamplePaths[file.Id].WorkingDirectory,
                        Properties.Resources.Msg_OpenApplication_Error, false);
                }
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                LantariaMessageBox.ShowUnhandledError(ex);
            }
        }
        #endregion
    }
}
