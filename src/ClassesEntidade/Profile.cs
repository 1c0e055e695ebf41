/*
 * Holds one pairing of a User with a UserType, plus an optional creation timestamp; it only stores
 * these three references and does no work of its own.
 */
using System;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class Profile
    {
        #region Attributes

        private UserType userType;
        private User user;
        private DateTime dateCreate;

        #endregion

        #region Properties

        public UserType UserType { get => userType; set => userType = value; }
        public User User { get => user; set => user = value; }
        public DateTime DateCreate { get => dateCreate; set => dateCreate = value; }

        #endregion

        #region Constructors

        /// <summary>
        /// Leaves DateCreate at default(DateTime), which is DateTime.MinValue, so code reading it
        /// must tell that value apart from a real date.
        /// </summary>
        public Profile(User user, UserType userType)
        {
            User = user;
            UserType = userType;
        }

        public Profile(DateTime dateCreate, User user, UserType userType)
        {
            DateCreate = dateCreate;
            User = user;
            UserType = userType;
        }

        #endregion
    }
}
