/*
 * Links a User to a VehicleType with a date and a Matricula string. Each link has its own Id,
 * separate from the ids of the user and the vehicle type.
 */
using System;

namespace PAP_GoFast_Desktop.ClassesEntidade
{
    public class UserEstafetaVehicle
    {
        #region Attributes

        private int id;
        private User user;
        private VehicleType vehicleType;
        private DateTime data;
        private string matricula;

        #endregion

        #region Properties

        public int Id { get => id; set => id = value; }
        public User User { get => user; set => user = value; }
        public VehicleType VehicleType { get => vehicleType; set => vehicleType = value; }
        public DateTime Data { get => data; set => data = value; }
        public string Matricula { get => matricula; set => matricula = value; }

        #endregion

        #region Constructors

        public UserEstafetaVehicle(int id)
        {
            Id = id;
        }

        /// <summary>
        /// The argument order (data, matricula, vehicleType, user) differs from the field order.
        /// References are stored as given, so one VehicleType instance can be shared by many of
        /// these objects. This constructor does not add the object to
        /// VehicleType.UserEstafetaVehicleList or to any list on User.
        /// </summary>
        public UserEstafetaVehicle(int id, DateTime data, string matricula, VehicleType vehicleType, User user) : this(id)
        {
            Data = data;
            Matricula = matricula;
            VehicleType = vehicleType;
            User = user;

        }

        #endregion
    }
}
