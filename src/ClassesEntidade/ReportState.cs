/*
 * Names a state a Report can be in, by id and description, with an optional list of the reports in
 * that state.
 */
using System.Collections.Generic;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class ReportState
    {
        #region Attributes

        private int id;
        private string descri;
        private List<Report> reportList;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public string Descri { get => descri; set => descri = value; }
        /// <summary>
        /// Returns null until a caller assigns a list; neither constructor creates one.
        /// </summary>
        public List<Report> ReportList { get => reportList; set => reportList = value; }

        #endregion

        #region Constructors

        public ReportState(int id)
        {
            Id = id;
        }

        public ReportState(int id, string descri) : this(id)
        {
            Descri = descri;
        }

        #endregion
    }
}
