using System;
using System.ServiceProcess;
using System.Windows.Forms;

namespace ZENTANOR.FamilyDB.ServerConfig.Wins
{
    /// <summary>
    /// One line of the service pages: the service's name and state, and a button that starts a
    /// stopped service or stops a running one.
    /// </summary>
    public class ServiceManager : UserControl
    {
        private readonly string serviceName;
        private Label lblService;
        private Button btnStartStop;

        public ServiceManager(string serviceName)
        {
            this.serviceName = serviceName;
            lblService = new Label();
            lblService.AutoSize = false;
            lblService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblService.SetBounds(3, 3, 300, 23);
            btnStartStop = new Button();
            btnStartStop.SetBounds(309, 3, 75, 23);
            btnStartStop.Click += new EventHandler(btnStartStop_Click);
            this.Controls.Add(lblService);
            this.Controls.Add(btnStartStop);
            this.Size = new System.Drawing.Size(390, 29);
            RefreshStatus();
        }

        private void RefreshStatus()
        {
            using (ServiceController controller = new ServiceController(serviceName))
            {
                ServiceControllerStatus status = controller.Status;
                lblService.Text = serviceName + " (" + status + ")";
                btnStartStop.Text = status == ServiceControllerStatus.Stopped ? "启动" : "停止";
                btnStartStop.Enabled = status == ServiceControllerStatus.Stopped || status == ServiceControllerStatus.Running;
            }
        }

        private void btnStartStop_Click(object sender, EventArgs e)
        {
            try
            {
                using (ServiceController controller = new ServiceController(serviceName))
                {
                    if (controller.Status == ServiceControllerStatus.Stopped)
                    {
                        controller.Start();
                        controller.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                    }
                    else
                    {
                        controller.Stop();
                        controller.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    }
                }
            }
            catch (Exception ex)
            {
                ZENTANOR.DotNetDll.MessageShowBase.Infomation(ex.Message);
            }
            RefreshStatus();
        }
    }
}
