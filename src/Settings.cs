using System;
using System.Windows.Threading;
using PAP_GoFast_Desktop.ClassesEntidade;

namespace PAP_GoFast_Desktop
{
    /// <summary>
    /// Program-wide state: debug switch, theme, the logged-in administrator flag, the dashboard's
    /// refresh timer, and the objects that the pick windows hand back to the edit windows (the
    /// picked record, or the old key of the record being edited).
    /// </summary>
    public static class Settings
    {
        #region Geral

        public static bool DEBUG_GERAL { get; set; } = false;
        public static bool TemaEscuro { get; set; } = false;
        public static bool AdministradorDaApp { get; set; } = false;

        #endregion

        #region Dashboard

        /// <summary>
        /// 0 until the dashboard has wired and started TimerAtualizarDashboard, 1 after.
        /// </summary>
        public static int TimerStop { get; set; } = 0;

        private static DispatcherTimer timerAtualizarDashboard;

        /// <summary>
        /// Created on first use, on the thread that first uses it (the dashboard's), so that
        /// reading the rest of Settings from any thread needs no Dispatcher.
        /// </summary>
        public static DispatcherTimer TimerAtualizarDashboard => timerAtualizarDashboard ??= new DispatcherTimer();

        #endregion

        #region Armazenamento

        /// <summary>
        /// The picture store's API key and the account that uploads the users' pictures: the
        /// settings GOFAST_FIREBASE_API_KEY, GOFAST_UPLOADER_EMAIL and GOFAST_UPLOADER_PASSWORD
        /// (environment variables), so that no key or password is built into the program.
        /// </summary>
        public static string FirebaseApiKey => Environment.GetEnvironmentVariable("GOFAST_FIREBASE_API_KEY");
        public static string UploaderEmail => Environment.GetEnvironmentVariable("GOFAST_UPLOADER_EMAIL");
        public static string UploaderPassword => Environment.GetEnvironmentVariable("GOFAST_UPLOADER_PASSWORD");

        /// <summary>
        /// The secret of the realtime database that holds the couriers' locations: the setting
        /// GOFAST_FIREBASE_AUTH_SECRET (an environment variable).
        /// </summary>
        public static string FirebaseAuthSecret => Environment.GetEnvironmentVariable("GOFAST_FIREBASE_AUTH_SECRET");

        #endregion

        #region Temporarios

        public static int Ndocptemp { get; set; } = 0;

        public static User UserTemp { get; set; }
        public static User UserTempUserConfig { get; set; }
        public static User UserTempReportC { get; set; }
        public static User UserTempReportE { get; set; }
        public static User UserTempUserFC { get; set; }
        public static User UserTempUserFE { get; set; }
        public static User UserTempUserRC { get; set; }
        public static User UserTempUserRE { get; set; }
        public static User UserTempUserNC { get; set; }
        public static User UserTempUserNE { get; set; }
        public static User UserTempEV { get; set; }
        public static User UserTempOC { get; set; }
        public static User UserTempOE { get; set; }
        public static UserType UserTypeTemp { get; set; }
        public static Profile ProfileTemp { get; set; }
        public static Favorite FavoriteTemp { get; set; }
        public static UserRating UserRatingTemp { get; set; }
        public static Rating RatingTemp { get; set; }
        public static VehicleType VehicleTypeTemp { get; set; }
        public static ReportState ReportStateTypeTemp { get; set; }

        #endregion
    }
}
