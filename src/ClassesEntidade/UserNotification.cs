/*
 * Carries a message with a Title and Descri from one User to another, with a received timestamp
 * and a Reception flag. It only stores these values and does not send, deliver or mark anything
 * itself.
 */
using System;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class UserNotification
    {
        #region Attributes

        private int id;
        private User userSend;
        private User userRecive;
        private string title;
        private string descri;
        private DateTime dateReceived;
        private bool reception;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public User UserSend { get => userSend; set => userSend = value; }
        public User UserRecive { get => userRecive; set => userRecive = value; }
        public string Title { get => title; set => title = value; }
        public string Descri { get => descri; set => descri = value; }
        public DateTime DateReceived { get => dateReceived; set => dateReceived = value; }
        /// <summary>
        /// A plain bool with no third state; after the id-only constructor it reads false.
        /// </summary>
        public bool Reception { get => reception; set => reception = value; }

        #endregion

        #region Constructors

        public UserNotification(int id)
        {
            Id = id;
        }

        /// <summary>
        /// userSend and userRecive both have the type User, so passing them in swapped order
        /// compiles and silently reverses sender and receiver. Id is set first through this(id),
        /// then the remaining fields in the order shown.
        /// </summary>
        public UserNotification(int id, DateTime dateReceived, string title, string descri, bool reception, User userSend, User userRecive) : this(id)
        {
            DateReceived = dateReceived;
            Title = title;
            Descri = descri;
            Reception = reception;
            UserSend = userSend;
            UserRecive = userRecive;
        }

        #endregion
    }
}
