/*
 * Describes one rating level by id, text, numeric Value and a color string, and can list the
 * UserRating entries that use it; nothing here checks or computes these values.
 */
using System.Collections.Generic;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class Rating
    {
        #region Attributes

        private int id;
        private string descri;
        private int value;
        private string color;
        private List<UserRating> userRatingList;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public string Descri { get => descri; set => descri = value; }
        /// <summary>
        /// In a setter the bare name value is the incoming argument, so this.value is needed to
        /// reach the field; in the getter, value already means the field.
        /// </summary>
        public int Value { get => value; set => this.value = value; }
        public string Color { get => color; set => color = value; }
        public List<UserRating> UserRatingList { get => userRatingList; set => userRatingList = value; }

        #endregion

        #region Constructors

        /// <summary>
        /// Sets only Id: Descri, Color and UserRatingList stay null and Value stays 0.
        /// </summary>
        public Rating(int id)
        {
            Id = id;
        }

        public Rating(int id, string descri, int value, string color) : this(id)
        {
            Descri = descri;
            Value = value;
            Color = color;
        }



        #endregion
    }
}
