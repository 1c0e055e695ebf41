/*
 * Tests the tables whose rows hang off users: each record is added for fresh users, read back with
 * its linked users and lookup rows, filtered through ranges on names, descriptions and dates,
 * changed through Set and deleted. Filters take pairs of lower and upper bounds, and a pair such
 * as J and J keeps Joao, so a bound is met by text that begins with it. In the order filter an
 * empty string leaves that end of the range open.
 */
using System;
using System.Linq;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using Xunit;

namespace PAP_GoFast_Desktop.Tests
{
    /// <summary>The tables of records that point at users: configs, reports, notifications,
    /// courier vehicles and orders.</summary>
    public class RecordTableTests : Database
    {
        [Fact]
        public void UserConfigAddGetSetDelAndFilter()
        {
            User ana = NewUser("ana", "Ana");
            SQLUserConfig.Add(new UserConfig(0, "Tema", "Claro", ana));
            UserConfig tema = SQLUserConfig.GetAll().Single();
            Assert.Equal(ana.Id, tema.User.Id);

            tema.Value = "Escuro";
            SQLUserConfig.Set(tema);
            Assert.Equal("Escuro", SQLUserConfig.Get(tema.Id).Value);
            // Only the last pair differs between these two calls and it bounds the value: Escuro
            // meets E to E, while C to C finds nothing, so the Set took effect.
            Assert.Single(SQLUserConfig.GetAllFiltro("A", "A", "T", "T", "E", "E"));
            Assert.Empty(SQLUserConfig.GetAllFiltro("A", "A", "T", "T", "C", "C"));
            // One row with one skipped leaves none.
            Assert.Empty(SQLUserConfig.GetAll(1, 10));

            SQLUserConfig.Del(tema);
            // GetAllUnpaged lists every row, so an empty list means the delete went through.
            Assert.Empty(SQLUserConfig.GetAllUnpaged());
        }

        [Fact]
        public void ReportAddGetSetDelAndListsByState()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            // Ana is the client and Joao, the fifth argument, the courier, as the UserEstafeta
            // check below shows; state 3 lists as Por Tratar.
            SQLReport.Add(new Report(0, "Atraso", new DateTime(2024, 7, 8), ana, joao, new ReportState(3)));
            Report report = SQLReport.GetAll().Single();
            Assert.Equal(("Atraso", joao.Id), (report.Reason, report.UserEstafeta.Id));
            Assert.Single(SQLReport.GetAllList("Por Tratar", "Por Tratar"));
            // The name pair Jo matches Joao, the courier, and not Ana.
            Assert.Single(SQLReport.GetAllByNameAndState("Jo", "Jo", "Por Tratar", "Por Tratar", "asc"));

            // As WindowReportUser treats a report.
            report.ReportState = SQLReportState.Get(4);
            SQLReport.Set(report);
            Assert.Equal(4, SQLReport.Get(report.Id).ReportState.Id);
            // After the Set the report leaves the Por Tratar list and appears under Tratada, so
            // state 4 is Tratada.
            Assert.Empty(SQLReport.GetAll("Por Tratar", "Por Tratar"));
            Assert.Single(SQLReport.GetAll("Tratada", "Tratada"));

            SQLReport.Del(report);
            Assert.Empty(SQLReport.GetAllUnpaged());
        }

        [Fact]
        public void UserNotificationAddGetSetDelAndFilter()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            // Ana sends, Joao receives, and Reception starts false.
            SQLUserNotification.Add(new UserNotification(0, new DateTime(2024, 9, 10), "Entrega", "A caminho", false, ana, joao));
            UserNotification sent = SQLUserNotification.GetAll().Single();
            Assert.Equal((ana.Id, joao.Id, false), (sent.UserSend.Id, sent.UserRecive.Id, sent.Reception));
            Assert.Single(SQLUserNotification.GetAll("A", "A", "J", "J", "E", "E", "2024-01-01", "2024-12-31"));
            // Swapping the sender and receiver bounds finds nothing, so the first pair bounds the
            // sender's name and the second the receiver's.
            Assert.Empty(SQLUserNotification.GetAll("J", "J", "A", "A", "E", "E", "2024-01-01", "2024-12-31"));

            sent.Reception = true;
            SQLUserNotification.Set(sent);
            Assert.True(SQLUserNotification.Get(sent.Id).Reception);

            SQLUserNotification.Del(sent);
            // Nothing from row 0 with room for 10, so the only row is gone.
            Assert.Empty(SQLUserNotification.GetAll(0, 10));
        }

        [Fact]
        public void UserEstafetaVehicleAddGetSetDelAndFilter()
        {
            User joao = NewUser("joao", "Joao");
            SQLVehicleType.Add(new VehicleType(0, "Mota"));
            VehicleType mota = SQLVehicleType.GetAll().Single();
            SQLUserEstafetaVehicle.Add(new UserEstafetaVehicle(0, new DateTime(2024, 2, 3), "AA-00-BB", mota, joao));
            UserEstafetaVehicle vehicle = SQLUserEstafetaVehicle.GetAll().Single();
            Assert.Equal((joao.Id, mota.Id), (vehicle.User.Id, vehicle.VehicleType.Id));
            // Joao, Mota and the plate AA-00-BB meet their pairs; changing only the type pair to C
            // finds nothing.
            Assert.Single(SQLUserEstafetaVehicle.GetAll("J", "J", "M", "M", "AA", "AA", "2024-01-01", "2024-12-31"));
            Assert.Empty(SQLUserEstafetaVehicle.GetAll("J", "J", "C", "C", "AA", "AA", "2024-01-01", "2024-12-31"));

            vehicle.Matricula = "CC-11-DD";
            SQLUserEstafetaVehicle.Set(vehicle);
            Assert.Equal("CC-11-DD", SQLUserEstafetaVehicle.Get(vehicle.Id).Matricula);

            SQLUserEstafetaVehicle.Del(vehicle);
            Assert.Empty(SQLUserEstafetaVehicle.GetAll(0, 10));
        }

        [Fact]
        public void UserOrderAddGetSetDelAndListsOfACourier()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            User rui = NewUser("rui", "Rui");
            // Three orders from Ana: references 10 and 9 with Joao, 100 with Rui, in states 4 and
            // 5.
            SQLUserOrder.Add(new UserOrder(0, ana, joao, new OrderState(4), "Frágil", "10", 2.5));
            SQLUserOrder.Add(new UserOrder(0, ana, joao, new OrderState(5), "", "9", 1));
            SQLUserOrder.Add(new UserOrder(0, ana, rui, new OrderState(4), "", "100", 3));

            // The order in which Joao's orders arrive is not fixed here, so the test sorts them by
            // length itself.
            Assert.Equal(new[] { "9", "10" }, SQLUserOrder.GetAllEstafeta("Joao").Select(o => o.Reference).OrderBy(r => r.Length));
            // Descending gives 10 before 9, so references are ordered as numbers; as text, 9 would
            // come first.
            Assert.Equal(new[] { "10", "9" }, SQLUserOrder.GetAllEstafeta("Joao", "desc", 0, 10).Select(o => o.Reference));
            // Ascending as numbers, 9, 10, 100, which is neither the insertion order (10, 9, 100)
            // nor text order.
            Assert.Equal(new[] { "9", "10", "100" }, SQLUserOrder.GetAll("asc", 0, 10).Select(o => o.Reference));
            // From 10 with an open upper end, largest first: 100 and 10, while 9 stays out.
            Assert.Equal(new[] { "100", "10" }, SQLUserOrder.GetAllByReference("10", "", "desc").Select(o => o.Reference));
            // The same reference range limited to Joao's orders drops 100, which is Rui's.
            Assert.Equal(new[] { "10" }, SQLUserOrder.GetAllEstafetaByReference("10", "", "asc", "Joao").Select(o => o.Reference));
            // The state is given as its id in text; two orders have state 4.
            Assert.Equal(2, SQLUserOrder.GetAllByState("4").Count);
            // The order list's filter: client, courier, reference and state ranges, "" leaving an end open.
            Assert.Equal(new[] { "10", "9" }, SQLUserOrder.GetAllFiltro("A", "A", "J", "J", "", "", "", "").Select(o => o.Reference).OrderByDescending(r => r.Length));
            // Only the reference pair 100 and the state pair Em are set; the one order with that
            // reference is in state 4, Em Andamento.
            Assert.Equal(new[] { "100" }, SQLUserOrder.GetAllFiltro("", "", "", "", "100", "100", "Em", "Em").Select(o => o.Reference));
            // A client lower bound of B with an open upper end leaves out Ana, the client of every
            // order.
            Assert.Empty(SQLUserOrder.GetAllFiltro("B", "", "", "", "", "", "", ""));

            UserOrder order = SQLUserOrder.GetAllUnpaged().Single(o => o.Reference == "10");
            // The order comes back with its observations, decimal weight and the description of
            // its state, not only the state id.
            Assert.Equal(("Frágil", 2.5, "Em Andamento"), (order.Obs, order.Weight, order.OrderState.Descri));
            order.OrderState = new OrderState(5);
            SQLUserOrder.Set(order);
            Assert.Equal(5, SQLUserOrder.Get(order.Id).OrderState.Id);

            SQLUserOrder.Del(order);
            // The two other orders remain.
            Assert.Equal(2, SQLUserOrder.GetAll().Count);
        }
    }
}
