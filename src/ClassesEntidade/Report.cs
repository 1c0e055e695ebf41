/*
 * Records one report between a client User and an Estafeta User, with a free-text Reason, a
 * timestamp and a ReportState. The state object can list its reports in turn, but nothing here
 * keeps the two sides in step.
 */
using System;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class Report
    {
        #region Attributes

        private int id;
        private User userClient;
        private User userEstafeta;
        private ReportState reportState;
        private string reason;
        private DateTime dateReport;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public User UserClient { get => userClient; set => userClient = value; }
        public User UserEstafeta { get => userEstafeta; set => userEstafeta = value; }
        public ReportState ReportState { get => reportState; set => reportState = value; }
        public string Reason { get => reason; set => reason = value; }
        public DateTime DateReport { get => dateReport; set => dateReport = value; }

        #endregion

        #region Constructors

        public Report(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Both user parameters have the type User, so passing userClient and userEstafeta in
        /// swapped order compiles and stores them reversed. Chaining to this(id) sets Id before the
        /// other fields.
        /// </summary>
        public Report(int id, string reason, DateTime dateReport, User userClient, User userEstafeta, ReportState reportState) : this(id)
        {
            Reason = reason;
            DateReport = dateReport;
            UserClient = userClient;
            UserEstafeta = userEstafeta;
            ReportState = reportState;
        }

        #endregion
    }
}
