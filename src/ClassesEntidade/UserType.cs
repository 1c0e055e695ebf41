/*
 * Names a kind of user by id and description; Profile objects point to it, and ProfileList can
 * hold those profiles from this side.
 */
using System.Collections.Generic;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class UserType
    {
        #region Attributes

        private int id;
        private string descri;
        private List<Profile> profileList;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public string Descri { get => descri; set => descri = value; }
        /// <summary>
        /// Returns null until a caller assigns a list; neither constructor creates one.
        /// </summary>
        public List<Profile> ProfileList { get => profileList; set => profileList = value; }

        #endregion

        #region Constructors

        public UserType(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Chains to this(id), so Id is set before Descri.
        /// </summary>
        public UserType(int id, string descri) : this(id)
        {
            Descri = descri;
            ProfileList = profileList;
        }

        #endregion
    }
}
