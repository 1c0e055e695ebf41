namespace PAP_GoFast_Desktop.ClassesEntidade
{
    /// <summary>
    /// One orderstate row (the state of a UserOrder).
    /// </summary>
    public class OrderState
    {
        #region Attributes

        private int id;
        private string descri;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public string Descri { get => descri; set => descri = value; }

        #endregion

        #region Constructors

        public OrderState(int id)
        {
            Id = id;
        }

        public OrderState(int id, string descri) : this(id)
        {
            Descri = descri;
        }

        #endregion
    }
}
