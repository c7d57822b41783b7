using System;
using SelraTo.Laser;

namespace SelraTo.Gui
{
   /// <summary>
   /// The PID monitor of a laser with one TEC, which reads and sets its PID with the unnumbered
   /// TEC commands.
   /// </summary>
   public class PIDMonitor1Tec : PIDMonitor
   {
      public PIDMonitor1Tec(LaserCommon laser)
         : base(laser)
      {
      }

      protected override void GetPid()
      {
         laser.GetPidForTec();
      }

      protected override void SetPid(string pid)
      {
         laser.SetPidForTec(pid);
      }

      protected override void UpdateGui(object sender, LaserUpdatedEvent e)
      {
         // The base re-posts to the UI thread through this override.
         if (e.CommandResponse.CommandId == CommandId.GetPidForTec && !this.InvokeRequired)
         {
            PidData(0, laser.GetTecs()[0]);
            return;
         }
         base.UpdateGui(sender, e);
      }
   }
}
