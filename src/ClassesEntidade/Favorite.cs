using System;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    /// <summary>
    /// One favorite row: a client's favourite courier. Has no Id; the UserClient and UserEstafeta
    /// pair is the key.
    /// </summary>
    public class Favorite
    {
        #region Attributes

        private User userClient;
        private User userEstafeta;
        private DateTime dateAdded;

        #endregion

        #region Properties

        public User UserClient { get => userClient; set => userClient = value; }
        public User UserEstafeta { get => userEstafeta; set => userEstafeta = value; }
        public DateTime DateAdded { get => dateAdded; set => dateAdded = value; }

        #endregion

        #region Constructors

        public Favorite(User userClient, User userEstafeta)
        {
            UserClient = userClient;
            UserEstafeta = userEstafeta;
        }

        public Favorite(DateTime dateAdded, User userClient, User userEstafeta) : this(userClient, userEstafeta)
        {
            DateAdded = dateAdded;
        }

        #endregion
    }
}
