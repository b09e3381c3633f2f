using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;

namespace OutlookAddinFromAPI
{
    public partial class Ribbon : IRibbonExtensibility
    {
        /// <summary>
        /// Indique si l'envoi sécurisé via BlueFiles est activé pour le courriel associé au contrôle.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec un élément associé à un courriel.</param>
        public bool IsSecureSending(IRibbonControl control)
        {
            // GetMailItem sets this flag. The control context is passed on only when it came from
            // an explorer; otherwise null is passed.
            bool isExplorer = false;
            
            // Récupération du courriel associé au contrôle
            MailItem mail = GetMailItem(control.Context, ref isExplorer);

            // Récupération des informations sécurité associées au courriel
            BlueFilesContext context = GetBlueFilesContext(mail, isExplorer ? control.Context : null);
            if (context == null)
                return false;

            // Renvoi de vrai si le courriel va être envoyé via BlueFiles
            return context.AutoSecuredSending || context.ManualSecuredSending;
        }

        /// <summary>
        /// Indique si le bouton doit être actif sur le ruban.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec le clic.</param>
        public bool EnabledBlueFiles(IRibbonControl control)
        {
            bool isExplorer = false;

            // Récupération du courriel associé au contrôle
            MailItem mail = GetMailItem(control.Context, ref isExplorer);

            // Récupération des informations sécurité associées au courriel
            BlueFilesContext context = GetBlueFilesContext(mail, isExplorer ? control.Context : null);
            // When no context is found, every button handled here is disabled.
            if (context == null)
                return false;
            
            // Only these control ids get extra rules; any other id falls through to the shared
            // rule at the end, so it is enabled only while the message will go out through
            // BlueFiles.
            switch (control.Id)
            {
                case "HasPassword":
                case "HasPasswordCT":
                    // For content placed under a parent, the password is set at the root. It stays
                    // changeable only if the root has no password yet and the current user owns
                    // the root.
                    if (context.ParentContentName != null)
                    {
                        if (context.RootContentHasPassword)
                            return false;
                        if (!context.IsRootOwner)
                            return false;
                    }
                    // Public protection already turns the password on (see IsPasswordEnabled), so
                    // the toggle is locked in that case.
                    if (context.ContentProtection == ProtectionTypes.Public)
                        return false;
                    break;
                // The storage delay follows the parent, so the toggle is disabled for any content
                // placed under one.
                case "StorageDelay":
                    if (context.ParentContentName != null)
                        return false;
                    break;
                // These ids work the other way round: they stay enabled only while neither
                // automatic nor manual secure sending is on. Both checks are needed, since either
                // flag alone makes the message go out through BlueFiles.
                case "SendWithBlueFilesOff":
                    return !context.AutoSecuredSending && !context.ManualSecuredSending;
                case "Old_SendWithBlueFiles":
                    return !context.AutoSecuredSending && !context.ManualSecuredSending;
            }
            
            // Renvoi de vrai si le courriel va être envoyé via BlueFiles
            return context.AutoSecuredSending || context.ManualSecuredSending;
        }

        /// <summary>
        /// Indique si le bouton doit afficher l'état actif ou pas.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec le clic.</param>
        public bool IsPasswordEnabled(IRibbonControl control)
        {
            bool isExplorer = false;

            // Récupération du courriel associé au contrôle
            MailItem mail = GetMailItem(control.Context, ref isExplorer);

            // Récupération des informations sécurité associées au courriel
            BlueFilesContext context = GetBlueFilesContext(mail, isExplorer ? control.Context : null);
            if (context == null)
                return false;
            // Under a parent, a password already set on the root shows as on. Otherwise public
            // protection shows the toggle as on even when ForcePassword is false.
            if (context.ParentContentName != null)
                return context.RootContentHasPassword || context.ForcePassword;
            return context.ForcePassword || context.ContentProtection == ProtectionTypes.Public;
        }

        /// <summary>
        /// Indique si le bouton doit afficher l'état actif ou pas.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec le clic.</param>
        public bool IsConnectedToBlueFiles(IRibbonControl control)
        {
            // One callback serves both kinds of button. The Connect and ConnectHome ids show the
            // inverse of the login state, so they appear pressed only while the user is logged
            // out.
            if ((control.Id == "Connect") || (control.Id == "ConnectHome"))
                return !BlueFilesContext.MainContext.Authenticated;
            return BlueFilesContext.MainContext.Authenticated;
        }

        /// <summary>
        /// Indique si le bouton doit afficher l'état actif ou pas.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec le clic.</param>
        public bool IsCompressedFile(IRibbonControl control)
        {
            bool isExplorer = false;

            // Récupération du courriel associé au contrôle
            MailItem mail = GetMailItem(control.Context, ref isExplorer);

            // Récupération des informations sécurité associées au courriel
            BlueFilesContext context = GetBlueFilesContext(mail, isExplorer ? control.Context : null);
            if (context == null)
                return false;
            return context.ZipContent;
        }

        /// <summary>
        /// Indique si le bouton doit afficher l'état actif ou pas.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec le clic.</param>
        public bool IsPDFDownloadable(IRibbonControl control)
        {
            bool isExplorer = false;

            // Récupération du courriel associé au contrôle
            MailItem mail = GetMailItem(control.Context, ref isExplorer);

            // Récupération des informations sécurité associées au courriel
            BlueFilesContext context = GetBlueFilesContext(mail, isExplorer ? control.Context : null);
            if (context == null)
                return false;
            return context.PDFDownloadable;
        }

        /// <summary>
        /// Indique si le bouton doit afficher l'état actif ou pas.
        /// </summary>
        /// <param name="control">Contrôle du ruban en rapport avec le clic.</param>
        public bool IsPDFNotDownloadable(IRibbonControl control)
        {
            bool isExplorer = false;

            // Récupération du courriel associé au contrôle
            MailItem mail = GetMailItem(control.Context, ref isExplorer);

            // Récupération des informations sécurité associées au courriel
            BlueFilesContext context = GetBlueFilesContext(mail, isExplorer ? control.Context : null);
            if (context == null)
                return false;
            // This is the inverse of IsPDFDownloadable, so the pair of buttons shows opposite
            // states whenever the mail has a context.
            return !context.PDFDownloadable;
        }
    }
}
