/*
 * Holds one order as a plain object: its database Id, the UserClient and UserEstafeta users, its
 * OrderState, the Obs text, a Reference and a Weight. SQLUserOrder fills it from userorder rows,
 * first with User and OrderState placeholders built from ids alone; its list methods then swap in
 * full records.
 */
using System;

namespace PAP_GoFast_Desktop.ClassesEntidade {
    public class UserOrder {
        public int Id {
            get;
            set;
        }

        public User UserClient {
            get;
            set;
        }

        public User UserEstafeta {
            get;
            set;
        }

        public OrderState OrderState {
            get;
            set;
        }

        public String Obs {
            get;
            set;
        }

        public String Reference {
            get;
            set;
        }

        public double Weight {
            get;
            set;
        }

        public UserOrder(int id, User userClient, User userEstafeta, OrderState orderState, string obs, string reference, double weight) {
            this.Id = id;
            this.UserClient = userClient;
            this.UserEstafeta = userEstafeta;
            this.OrderState = orderState;
            this.Obs = obs;
            this.Reference = reference;
            this.Weight = weight;
        }
    }
}
