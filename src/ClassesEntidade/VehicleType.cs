/*
 * Names a vehicle category by id and description and can list the UserEstafetaVehicle entries of
 * that category.
 */
using System.Collections.Generic;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class VehicleType
    {
        #region Attributes

        private int id;
        private string descri;
        private List<UserEstafetaVehicle> userEstafetaVehicleList;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public string Descri { get => descri; set => descri = value; }
        /// <summary>
        /// Returns null until assigned. Creating a UserEstafetaVehicle with this type does not add
        /// it here, so the caller must fill both sides.
        /// </summary>
        public List<UserEstafetaVehicle> UserEstafetaVehicleList { get => userEstafetaVehicleList; set => userEstafetaVehicleList = value; }

        #endregion

        #region Constructors

        public VehicleType(int id)
        {
            Id = id;
        }

        /// <summary>
        /// this(id) sets Id before Descri is assigned.
        /// </summary>
        public VehicleType(int id, string descri) : this(id)
        {
            Descri = descri;
        }

        #endregion
    }
}
