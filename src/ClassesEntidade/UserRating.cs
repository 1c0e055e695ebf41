/*
 * Joins a client User and an Estafeta User with the Rating level given and the date it was given.
 * Unlike the other entity classes here, it has no Id field.
 */
using System;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class UserRating
    {
        #region Attributes

        private User userClient;
        private User userEstafeta;
        private Rating rating;
        private DateTime ratingDate;

        #endregion

        #region Properties

        public User UserClient { get => userClient; set => userClient = value; }
        public User UserEstafeta { get => userEstafeta; set => userEstafeta = value; }
        public Rating Rating { get => rating; set => rating = value; }
        public DateTime RatingDate { get => ratingDate; set => ratingDate = value; }

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves Rating null and RatingDate at DateTime.MinValue, so check Rating for null before
        /// reading Rating.Value.
        /// </summary>
        public UserRating(User userClient, User userEstafeta)
        {
            UserClient = userClient;
            UserEstafeta = userEstafeta;
        }

        /// <summary>
        /// Both user arguments have the type User; swapping them compiles and reverses which user
        /// is stored on which side.
        /// </summary>
        public UserRating(DateTime ratingDate, Rating rating, User userClient, User userEstafeta)
        {
            RatingDate = ratingDate;
            Rating = rating;
            UserClient = userClient;
            UserEstafeta = userEstafeta;
        }

        #endregion
    }
}
