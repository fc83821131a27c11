using Npgsql;
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using LoadingModule;

namespace BradeTec
{
    public partial class LoadingForm : Form
    {
        private readonly Loader loader = new Loader();
        private Task loading;
        /// <summary>Dialog s průběhem migrace; Loader si otevírá vlastní spojení.</summary>
        public LoadingForm(NpgsqlConnection con)
        {
            InitializeComponent();
        }

        private void LoadingForm_Shown(object sender, EventArgs e)
        {
            // getInfo blocks its thread a second per row, so it runs off the UI thread and the
            // timer polls its progress.
            loading = Task.Run(() => loader.getInfo());
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Completed is read before Percentage, so the last percentage is shown before closing.
            bool completed = loader.Completed;
            progressBar1.Value = (int)loader.Percentage;
            if (completed || loading.IsFaulted)
            {
                timer1.Stop();
                if (loading.IsFaulted) MessageBox.Show(loading.Exception.InnerException.ToString());
                Close();
            }
        }
    }
}
