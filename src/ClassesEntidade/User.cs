/*
 * Holds the central user record: account and personal values plus lists of related objects, split
 * by role, so one User can be the client side of some entries and the Estafeta side of others. The
 * other entity classes point to User through members such as UserClient, UserEstafeta, UserSend
 * and UserRecive, and these lists are the reverse side of those links. Nothing keeps the two sides
 * in agreement. Constructors only copy arguments into properties with no checks, and any list not
 * passed in stays null.
 */
using System;
using System.Collections.Generic;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class User
    {
        private int id;
        private string username;
        private string email;
        private string password;
        private string name;
        private int gender;
        private DateTime bornDate;
        private string address;
        /// <summary>
        /// As an int this cannot keep leading zeros, so a code written as 0123 is held as 123.
        /// </summary>
        private int zipcode;
        /// <summary>
        /// Stored exactly as given. No code here derives it from UserRatingEstafetaList, so it can
        /// differ from what those entries hold.
        /// </summary>
        private double rating;
        /// <summary>
        /// A long holds values above int's limit of 2,147,483,647.
        /// </summary>
        private long nif;
        private string profielPicture;

        #region Attributes
        private List<UserConfig> userConfigList;

        private List<Favorite> favoriteClientList;
        private List<UserRating> userRatingClientList;

        private List<Favorite> favoriteEstafetaList;
        private List<UserRating> userRatingEstafetaList;

        private List<Report> reportClientList;
        private List<Report> reportEstafetaList;

        private List<Profile> profileList;

        private List<UserNotification> userNotificationSendList;
        private List<UserNotification> userNotificationReciveList;

        private List<UserOrder> orderClientList;
        private List<UserOrder> orderEstafetaList;
        #endregion

        #region Properties
        public int Id { get => id; set => id = value; }
        public string Username { get => username; set => username = value; }
        public string Email { get => email; set => email = value; }
        public string Password { get => password; set => password = value; }
        public string Name { get => name; set => name = value; }
        public int Gender { get => gender; set => gender = value; }
        public DateTime BornDate { get => bornDate; set => bornDate = value; }
        public string Address { get => address; set => address = value; }
        public int ZipCode { get => zipcode; set => zipcode = value; }
        public double Rating { get => rating; set => rating = value; }
        public long Nif { get => nif; set => nif = value; }
        public string ProfielPicture { get => profielPicture; set => profielPicture = value; }
        /// <summary>
        /// How many ratings (userrating rows) the courier received; the courier history's Votos.
        /// </summary>
        public int votos { get; set; }
        /// <summary>
        /// Each list property returns the stored list object itself, so anything added through one
        /// holder shows up for every other holder of the same reference. A list that is null must
        /// be created before Add is called.
        /// </summary>
        public List<UserConfig> UserConfigList { get => userConfigList; set => userConfigList = value; }
        public List<Favorite> FavoriteClientList { get => favoriteClientList; set => favoriteClientList = value; }
        public List<UserRating> UserRatingClientList { get => userRatingClientList; set => userRatingClientList = value; }
        public List<Favorite> FavoriteEstafetaList { get => favoriteEstafetaList; set => favoriteEstafetaList = value; }
        public List<UserRating> UserRatingEstafetaList { get => userRatingEstafetaList; set => userRatingEstafetaList = value; }
        public List<Report> ReportClientList { get => reportClientList; set => reportClientList = value; }
        public List<Report> ReportEstafetaList { get => reportEstafetaList; set => reportEstafetaList = value; }
        public List<Profile> ProfileList { get => profileList; set => profileList = value; }
        public List<UserNotification> UserNotificationSendList { get => userNotificationSendList; set => userNotificationSendList = value; }
        public List<UserNotification> UserNotificationReciveList { get => userNotificationReciveList; set => userNotificationReciveList = value; }
        public List<UserOrder> OrderClientList { get => orderClientList; set => orderClientList = value; }
        public List<UserOrder> OrderEstafetaList { get => orderEstafetaList; set => orderEstafetaList = value; }
        #endregion

        /// <summary>
        /// Sets only Id: every string and list stays null, the numbers stay 0, and BornDate stays
        /// DateTime.MinValue.
        /// </summary>
        public User(int id)
        {
            Id = id;
        }

        /// <summary>
        /// Full form without rating, so Rating stays 0. Each list argument is stored as passed: a
        /// null argument leaves that list null, and a shared list makes both owners use the same
        /// object. No constructor sets votos, so it reads 0 here and in every other form.
        /// </summary>
        public User(int id, string username, string email, string password, string name, int gender, DateTime bornDate, string address, int zipcode, long nif, string profielPicture, List<UserConfig> userConfigList, List<Favorite> favoriteClientList, List<UserRating> userRatingClientList, List<Favorite> favoriteEstafetaList, List<UserRating> userRatingEstafetaList, List<Report> reportClientList, List<Report> reportEstafetaList, List<Profile> profileList, List<UserNotification> userNotificationSendList, List<UserNotification> userNotificationReciveList, List<UserOrder> orderClientList, List<UserOrder> orderEstafetaList) : this(id)
        {
            Username = username;
            Email = email;
            Password = password;
            Name = name;
            Gender = gender;
            BornDate = bornDate;
            Address = address;
            ZipCode = zipcode;
            Nif = nif;
            ProfielPicture = profielPicture;
            UserConfigList = userConfigList;
            FavoriteClientList = favoriteClientList;
            UserRatingClientList = userRatingClientList;
            FavoriteEstafetaList = favoriteEstafetaList;
            UserRatingEstafetaList = userRatingEstafetaList;
            ReportClientList = reportClientList;
            ReportEstafetaList = reportEstafetaList;
            ProfileList = profileList;
            UserNotificationSendList = userNotificationSendList;
            UserNotificationReciveList = userNotificationReciveList;
            OrderClientList = orderClientList;
            OrderEstafetaList = orderEstafetaList;
        }

        /// <summary>
        /// Scalar-only form: copies the eleven account fields after this(id) has set Id, leaves
        /// Rating at 0, and leaves every list null.
        /// </summary>
        public User(int id, string username, string email, string password, string name, int gender, DateTime bornDate, string address, int zipcode, long nif, string profielPicture) : this(id)
        {
            Username = username;
            Email = email;
            Password = password;
            Name = name;
            Gender = gender;
            BornDate = bornDate;
            Address = address;
            ZipCode = zipcode;
            Nif = nif;
            ProfielPicture = profielPicture;
        }

        /// <summary>
        /// This is the eleven-field form plus rating, which comes last here but sits before
        /// profielPicture in the widest constructor below. Because double and string differ, an
        /// argument list written in the wrong order fails to compile instead of storing mixed-up
        /// values.
        /// </summary>
        public User(int id, string username, string email, string password, string name, int gender, DateTime bornDate, string address, int zipcode, long nif, string profielPicture, double rating) : this(id)
        {
            Username = username;
            Email = email;
            Password = password;
            Name = name;
            Gender = gender;
            BornDate = bornDate;
            Address = address;
            ZipCode = zipcode;
            Nif = nif;
            Rating = rating;
            ProfielPicture = profielPicture;
        }

        /// <summary>
        /// Widest form: sets every scalar, including rating, and all twelve lists, each stored by
        /// reference. Id is set first through this(id), then the rest in the order shown.
        /// </summary>
        public User(int id, string username, string email, string password, string name, int gender, DateTime bornDate, string address, int zipcode, long nif, double rating, string profielPicture, List<UserConfig> userConfigList, List<Favorite> favoriteClientList, List<UserRating> userRatingClientList, List<Favorite> favoriteEstafetaList, List<UserRating> userRatingEstafetaList, List<Report> reportClientList, List<Report> reportEstafetaList, List<Profile> profileList, List<UserNotification> userNotificationSendList, List<UserNotification> userNotificationReciveList, List<UserOrder> orderClientList, List<UserOrder> orderEstafetaList) : this(id)
        {
            Username = username;
            Email = email;
            Password = password;
            Name = name;
            Gender = gender;
            BornDate = bornDate;
            Address = address;
            ZipCode = zipcode;
            Nif = nif;
            Rating = rating;
            ProfielPicture = profielPicture;
            UserConfigList = userConfigList;
            FavoriteClientList = favoriteClientList;
            UserRatingClientList = userRatingClientList;
            FavoriteEstafetaList = favoriteEstafetaList;
            UserRatingEstafetaList = userRatingEstafetaList;
            ReportClientList = reportClientList;
            ReportEstafetaList = reportEstafetaList;
            ProfileList = profileList;
            UserNotificationSendList = userNotificationSendList;
            UserNotificationReciveList = userNotificationReciveList;
            OrderClientList = orderClientList;
            OrderEstafetaList = orderEstafetaList;
        }
    }
}
