/*
 * Tests the lookup tables with one description each, plus ratings, which also carry a value and a
 * colour: each row is added, found again, renamed through Set, listed in ascending, descending,
 * range-filtered and paged form, then deleted. Every test starts on the database that Database
 * rebuilds, so the lists hold the schema's seeded rows (such as Administrador, Cliente and
 * Estafeta among user types) plus whatever the test adds. The paired tests tie a row to a record
 * of another table and expect CheckRelationalIntegrityViolation to give false before that and to
 * throw DllNotFoundException after it, which is how the check's message box shows up in a test
 * run.
 */
using System;
using System.Linq;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using Xunit;

namespace PAP_GoFast_Desktop.Tests
{
    /// <summary>The tables of an Id and a Descri: user types, vehicle types, report and order states.</summary>
    public class LookupTableTests : Database
    {
        [Fact]
        public void UserTypeAddGetSetDelAndSortedFilteredLists()
        {
            // Id 0 is passed and the row is then found again by its description to learn the id it
            // was stored under.
            SQLUserType.Add(new UserType(0, "Gestor"));
            UserType gestor = SQLUserType.GetAllAsc().Single(t => t.Descri == "Gestor");
            gestor.Descri = "Gerente";
            SQLUserType.Set(gestor);
            Assert.Equal("Gerente", SQLUserType.Get(gestor.Id).Descri);

            // The three seeded types plus the renamed one in alphabetical order, with no Gestor
            // left: the rename replaced the row rather than adding one.
            Assert.Equal(new[] { "Administrador", "Cliente", "Estafeta", "Gerente" }, SQLUserType.GetAllAsc().Select(t => t.Descri));
            Assert.Equal("Gerente", SQLUserType.GetAllDesc().First().Descri);
            // With 1 and the range B to E, Administrador falls below and Gerente above, while
            // Estafeta is kept although it sorts after the bare letter E, so the upper bound takes
            // in every description that begins with it.
            Assert.Equal(new[] { "Cliente", "Estafeta" }, SQLUserType.GetAllFiltro(1, "B", "E").Select(t => t.Descri));
            // With 11, lower bound D and an empty upper bound, the range is open at the top:
            // Estafeta and Gerente are kept, and Administrador and Cliente fall below D.
            Assert.Equal(new[] { "Estafeta", "Gerente" }, SQLUserType.GetAllFiltro(11, "D", "").Select(t => t.Descri));
            // Four rows with a first argument of 2 and a size of 10 give two, which fits skipping
            // the first two rows.
            Assert.Equal(2, SQLUserType.GetAll(2, 10).Count);

            // After Del the same id reads back as null, not as an empty object.
            SQLUserType.Del(gestor);
            Assert.Null(SQLUserType.Get(gestor.Id));
        }

        [Fact]
        public void UserTypeInAProfileCannotBeDeleted()
        {
            User ana = NewUser("ana", "Ana");
            // Ana exists but has no profile yet, so type 7 is used nowhere and the check gives
            // false.
            Assert.False(SQLUserType.CheckRelationalIntegrityViolation(new UserType(7)));

            // Ana's profile with type 7 is now the one record that points at that type, which is
            // enough for the check to report it.
            SQLProfile.Add(new Profile(DateTime.Now, ana, new UserType(7)));

            Assert.Throws<DllNotFoundException>(() => SQLUserType.CheckRelationalIntegrityViolation(new UserType(7)));
        }

        [Fact]
        public void VehicleTypeAddGetSetDelAndSortedFilteredLists()
        {
            // Vehicle types have no seeded rows, so after these three adds the lists hold exactly
            // these three.
            SQLVehicleType.Add(new VehicleType(0, "Mota"));
            SQLVehicleType.Add(new VehicleType(0, "Carro"));
            SQLVehicleType.Add(new VehicleType(0, "Bicicleta"));
            VehicleType mota = SQLVehicleType.GetAll().Single(v => v.Descri == "Mota");
            mota.Descri = "Scooter";
            SQLVehicleType.Set(mota);
            Assert.Equal("Scooter", SQLVehicleType.Get(mota.Id).Descri);

            Assert.Equal(new[] { "Bicicleta", "Carro", "Scooter" }, SQLVehicleType.GetAllAsc().Select(v => v.Descri));
            Assert.Equal(new[] { "Scooter", "Carro", "Bicicleta" }, SQLVehicleType.GetAllDesc().Select(v => v.Descri));
            // The range A to C keeps Bicicleta and Carro, so the upper bound again takes in a
            // description that begins with C; Scooter lies above.
            Assert.Equal(new[] { "Bicicleta", "Carro" }, SQLVehicleType.GetAllFiltro(1, "A", "C").Select(v => v.Descri));
            Assert.Equal(new[] { "Carro", "Scooter" }, SQLVehicleType.GetAllFiltro(11, "C", "").Select(v => v.Descri));
            // Three rows with two skipped leave one.
            Assert.Single(SQLVehicleType.GetAll(2, 10));

            SQLVehicleType.Del(mota);
            Assert.Null(SQLVehicleType.Get(mota.Id));
        }

        [Fact]
        public void VehicleTypeOfACourierVehicleCannotBeDeleted()
        {
            SQLVehicleType.Add(new VehicleType(0, "Mota"));
            // Single holds only because the vehicle type table starts empty.
            VehicleType mota = SQLVehicleType.GetAll().Single();
            Assert.False(SQLVehicleType.CheckRelationalIntegrityViolation(mota));

            // The courier vehicle record is the one reference to the type; Joao is created only to
            // own it.
            SQLUserEstafetaVehicle.Add(new UserEstafetaVehicle(0, DateTime.Today, "AA-00-BB", mota, NewUser("joao", "Joao")));

            Assert.Throws<DllNotFoundException>(() => SQLVehicleType.CheckRelationalIntegrityViolation(mota));
        }

        [Fact]
        public void ReportStateAddGetSetDelAndSortedFilteredLists()
        {
            // Report states come seeded with Por Tratar and Tratada, which the sorted lists below
            // show beside the renamed Aberta.
            SQLReportState.Add(new ReportState(0, "Em Analise"));
            ReportState analise = SQLReportState.GetAllAsc().Single(s => s.Descri == "Em Analise");
            analise.Descri = "Aberta";
            SQLReportState.Set(analise);
            Assert.Equal("Aberta", SQLReportState.Get(analise.Id).Descri);

            Assert.Equal(new[] { "Aberta", "Por Tratar", "Tratada" }, SQLReportState.GetAllAsc().Select(s => s.Descri));
            Assert.Equal(new[] { "Tratada", "Por Tratar", "Aberta" }, SQLReportState.GetAllDesc().Select(s => s.Descri));
            // A to B keeps only Aberta; Por Tratar and Tratada lie above B.
            Assert.Equal(new[] { "Aberta" }, SQLReportState.GetAllFiltro(1, "A", "B").Select(s => s.Descri));
            Assert.Equal(new[] { "Por Tratar", "Tratada" }, SQLReportState.GetAllFiltro(11, "P", "").Select(s => s.Descri));
            Assert.Single(SQLReportState.GetAll(2, 10));

            SQLReportState.Del(analise);
            Assert.Null(SQLReportState.Get(analise.Id));
        }

        [Fact]
        public void ReportStateOfAReportCannotBeDeleted()
        {
            // State 3 is a seeded state that no report uses yet.
            Assert.False(SQLReportState.CheckRelationalIntegrityViolation(new ReportState(3)));

            // Ana and Joao are created only to fill the report's two user fields.
            SQLReport.Add(new Report(0, "Atraso", DateTime.Now, NewUser("ana", "Ana"), NewUser("joao", "Joao"), new ReportState(3)));

            Assert.Throws<DllNotFoundException>(() => SQLReportState.CheckRelationalIntegrityViolation(new ReportState(3)));
        }

        [Fact]
        public void OrderStateAddGetSetDelAndSortedFilteredLists()
        {
            // Order states come seeded with Em Andamento and Entregue.
            SQLOrderState.Add(new OrderState(0, "Cancelada"));
            OrderState cancelada = SQLOrderState.GetAllAsc().Single(s => s.Descri == "Cancelada");
            cancelada.Descri = "Anulada";
            SQLOrderState.Set(cancelada);
            Assert.Equal("Anulada", SQLOrderState.Get(cancelada.Id).Descri);

            Assert.Equal(new[] { "Anulada", "Em Andamento", "Entregue" }, SQLOrderState.GetAllAsc().Select(s => s.Descri));
            Assert.Equal(new[] { "Entregue", "Em Andamento", "Anulada" }, SQLOrderState.GetAllDesc().Select(s => s.Descri));
            // B to E keeps both seeded states, which begin with E, and drops Anulada, which lies
            // below B.
            Assert.Equal(new[] { "Em Andamento", "Entregue" }, SQLOrderState.GetAllFiltro(1, "B", "E").Select(s => s.Descri));
            Assert.Single(SQLOrderState.GetAll(2, 10));

            SQLOrderState.Del(cancelada);
            Assert.Null(SQLOrderState.Get(cancelada.Id));
        }

        [Fact]
        public void OrderStateOfAnOrderCannotBeDeleted()
        {
            Assert.False(SQLOrderState.CheckRelationalIntegrityViolation(new OrderState(5)));

            // Empty observations, reference 1 and weight 2 are enough for an order stored with
            // state 5.
            SQLUserOrder.Add(new UserOrder(0, NewUser("ana", "Ana"), NewUser("joao", "Joao"), new OrderState(5), "", "1", 2));

            Assert.Throws<DllNotFoundException>(() => SQLOrderState.CheckRelationalIntegrityViolation(new OrderState(5)));
        }

        [Fact]
        public void RatingAddGetSetDelAndFilteredList()
        {
            // No rating is seeded, so GetAll holds just these two.
            SQLRating.Add(new Rating(0, "Bom", 4, "Verde"));
            SQLRating.Add(new Rating(0, "Mau", 1, "Vermelho"));
            Rating bom = SQLRating.GetAll().Single(r => r.Descri == "Bom");
            bom.Value = 5;
            bom.Descri = "Excelente";
            // Set writes the new value and description; the colour is untouched and must come back
            // as Verde.
            SQLRating.Set(bom);
            Rating got = SQLRating.Get(bom.Id);
            Assert.Equal(("Excelente", 5, "Verde"), (got.Descri, got.Value, got.Color));

            // Six bounds in pairs: Excelente falls in the description range A to F and Mau does
            // not, so Mau is left out.
            Assert.Equal(new[] { "Excelente" }, SQLRating.GetAllFiltro("A", "F", "", "", "0", "9").Select(r => r.Descri));
            // No bounds at all: every rating, whatever its Value.
            Assert.Equal(2, SQLRating.GetAllFiltro(null, null, null, null, null, null).Count);
            // Two ratings with one skipped leave one.
            Assert.Single(SQLRating.GetAll(1, 10));

            SQLRating.Del(bom);
            Assert.Null(SQLRating.Get(bom.Id));
        }

        [Fact]
        public void RatingGivenToACourierCannotBeDeleted()
        {
            SQLRating.Add(new Rating(0, "Bom", 4, "Verde"));
            Rating bom = SQLRating.GetAll().Single();
            Assert.False(SQLRating.CheckRelationalIntegrityViolation(bom));

            // Client Ana gives courier Joao the rating Bom, the one reference the check must find.
            SQLUserRating.Add(new UserRating(DateTime.Now, bom, NewUser("ana", "Ana"), NewUser("joao", "Joao")));

            Assert.Throws<DllNotFoundException>(() => SQLRating.CheckRelationalIntegrityViolation(bom));
        }

        [Fact]
        public void ARowUsedOnlyPastTheTenthRecordCannotBeDeleted()
        {
            // Eleven users, enough for eleven records and for a different user in each profile.
            User[] users = Enumerable.Range(0, 11).Select(i => NewUser("u" + i, "U" + i)).ToArray();
            SQLRating.Add(new Rating(0, "Bom", 4, "Verde"));
            SQLRating.Add(new Rating(0, "Mau", 1, "Vermelho"));
            // The order GetAll returns decides which rating is ratings[1]; the test only needs the
            // two to differ.
            Rating[] ratings = SQLRating.GetAll().ToArray();
            SQLVehicleType.Add(new VehicleType(0, "Mota"));
            SQLVehicleType.Add(new VehicleType(0, "Carro"));
            VehicleType[] types = SQLVehicleType.GetAll().ToArray();
            // Ten records of the first value, then the last record, the only one that uses the
            // second value (for profiles the tenth, since their first list holds nine).
            for (int i = 0; i < 11; i++)
            {
                bool last = i == 10;
                // Ten profiles, one per user since a profile is keyed by user and type; users[9]
                // alone gets type 7.
                if (i < 10) SQLProfile.Add(new Profile(DateTime.Now, users[i], new UserType(i == 9 ? 7 : 5)));
                // Reference i + 1 keeps the eleven references distinct; only the eleventh order
                // has users[10] as courier and state 4.
                SQLUserOrder.Add(new UserOrder(0, users[0], last ? users[10] : users[0], new OrderState(last ? 4 : 5), "", (i + 1).ToString(), 1));
                SQLReport.Add(new Report(0, "Atraso", DateTime.Now, users[0], users[1], new ReportState(last ? 4 : 3)));
                SQLUserEstafetaVehicle.Add(new UserEstafetaVehicle(0, DateTime.Today, "AA-00-BB", last ? types[1] : types[0], users[1]));
                // The client changes with i, so every client and courier pair is new; ratings[1]
                // and client users[10] appear only in this eleventh row.
                SQLUserRating.Add(new UserRating(DateTime.Now, last ? ratings[1] : ratings[0], users[i], users[0]));
            }

            // Each check must read past the first ten related rows: every value checked here is
            // met only in the last row written, so a check that stopped after ten would give false
            // and the test would fail.
            Assert.Throws<DllNotFoundException>(() => SQLUserType.CheckRelationalIntegrityViolation(new UserType(7)));
            Assert.Throws<DllNotFoundException>(() => SQLOrderState.CheckRelationalIntegrityViolation(new OrderState(4)));
            Assert.Throws<DllNotFoundException>(() => SQLReportState.CheckRelationalIntegrityViolation(new ReportState(4)));
            Assert.Throws<DllNotFoundException>(() => SQLVehicleType.CheckRelationalIntegrityViolation(types[1]));
            Assert.Throws<DllNotFoundException>(() => SQLRating.CheckRelationalIntegrityViolation(ratings[1]));
            Assert.Throws<DllNotFoundException>(() => SQLUser.CheckRelationalIntegrityViolation(users[10]));
        }
    }
}
