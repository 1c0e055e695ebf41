/*
 * Holds one named setting as a Descri and Value pair, optionally tied to a User; Value is a
 * string, so any parsing is left to whoever reads it.
 */
namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class UserConfig
    {
        #region Attributes

        private int id;
        private User user;
        private string descri;
        private string value;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public User User { get => user; set => user = value; }
        public string Descri { get => descri; set => descri = value; }
        /// <summary>
        /// this.value reaches the field, because in a setter the bare name value is the argument.
        /// </summary>
        public string Value { get => value; set => this.value = value; }

        #endregion

        #region Constructors

        public UserConfig(int id)
        {
            Id = id;
        }

        public UserConfig(int id, string descri, string value) : this(id)
        {
            Descri = descri;
            Value = value;
        }

        /// <summary>
        /// Chains through the three-argument form, which chains to this(id), so Id is set first,
        /// then Descri and Value, then User.
        /// </summary>
        public UserConfig(int id, string descri, string value, User user) : this(id, descri, value)
        {
            User = user;
        }

        #endregion
    }
}
