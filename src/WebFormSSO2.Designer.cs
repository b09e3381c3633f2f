namespace OutlookAddinFromAPI
{
    public partial class WebFormSSO2
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WebFormSSO2));
            this.WebFormSSO = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // WebFormSSO
            // 
            resources.ApplyResources(this.WebFormSSO, "WebFormSSO");
            this.WebFormSSO.Name = "WebFormSSO";
            // 
            // WebFormSSO2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.WebFormSSO);
            this.Name = "WebFormSSO2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WebFormSSO_FormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.WebBrowser WebFormSSO;
    }
}
