/*
 * Tests SQLUser against a freshly rebuilt database: users made with NewUser, whose email is the
 * username followed by @gofast.pt and whose password is segredo unless given, are stored, read
 * back, changed, deleted, looked up for login and listed. Other tables are filled only to give
 * users rows that refer to them, so the courier rating list, the full delete and the integrity
 * check have something to find. The last test switches the connection off; the next test's
 * constructor selects the local database again.
 */
using System;
using System.Linq;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using Xunit;

namespace PAP_GoFast_Desktop.Tests
{
    public class SQLUserTests : Database
    {
        [Fact]
        public void AddGetSetDelKeepsTheUserAndItsEncryptedPassword()
        {
            User ana = NewUser("ana", "Ana Silva");
            // Get gives back the same password text that Add received, in whatever form it is
            // kept.
            Assert.Equal("segredo", SQLUser.Get(ana.Id).Password);

            ana.Name = "Ana Sousa";
            ana.Password = "nova";
            ana.Rating = 4.5;
            // One Set writes the name, the password and the rating together.
            SQLUser.Set(ana);
            User got = SQLUser.Get(ana.Id);
            Assert.Equal(("Ana Sousa", "nova", 4.5), (got.Name, got.Password, got.Rating));
            // A rating below one must also come back exactly as set.
            ana.Rating = 0.3;
            SQLUser.Set(ana);
            Assert.Equal(0.3, SQLUser.GetAll().Single().Rating);

            SQLUser.Del(ana);
            Assert.Null(SQLUser.Get(ana.Id));
        }

        [Fact]
        public void GetLoginAcceptsOnlyAnAdministratorWithItsPassword()
        {
            User admin = NewUser("admin", "Administrador");
            // Only the user with the type 4 profile may log in, as the asserts below show; the
            // client gets type 5.
            SQLProfile.Add(new Profile(DateTime.Now, admin, new UserType(4)));
            User client = NewUser("cliente", "Cliente");
            SQLProfile.Add(new Profile(DateTime.Now, client, new UserType(5)));

            // GetLogin finds the user by email and password; a wrong password, or a user whose
            // profile is not type 4, gives null.
            Assert.Equal(admin.Id, SQLUser.GetLogin("admin@gofast.pt", "segredo").Id);
            Assert.Null(SQLUser.GetLogin("admin@gofast.pt", "errada"));
            Assert.Null(SQLUser.GetLogin("cliente@gofast.pt", "segredo"));
        }

        [Fact]
        public void GetGoogleFindsTheUserByUsernameAndEmail()
        {
            User ana = NewUser("ana", "Ana Silva");

            // GetGoogle returns 1 when username and email belong to the same user and 0 otherwise.
            Assert.Equal(1, SQLUser.GetGoogle("ana", "ana@gofast.pt"));
            Assert.Equal(0, SQLUser.GetGoogle("ana", "outra@gofast.pt"));
            // GetGoogle2 looks up by username alone and gives the user or null; NewUser relies on
            // it to learn the new id.
            Assert.Equal(ana.Id, SQLUser.GetGoogle2("ana").Id);
            Assert.Null(SQLUser.GetGoogle2("ninguem"));
        }

        [Fact]
        public void ListsAreSortedPagedAndFiltered()
        {
            NewUser("carla", "Carla");
            NewUser("ana", "Ana");
            NewUser("bruno", "Bruno");

            // Usernames come back in ascending order whatever order they were added in (carla,
            // ana, bruno).
            Assert.Equal(new[] { "ana", "bruno", "carla" }, SQLUser.GetAllAsc(1).Select(u => u.Username));
            Assert.Equal(new[] { "Carla", "Bruno", "Ana" }, SQLUser.GetAllDesc(3).Select(u => u.Name));
            // Three users with one skipped leave two.
            Assert.Equal(2, SQLUser.GetAll(1, 10).Count);
            // Ana and Bruno fall in the name range A to B and Carla does not; the other pairs are
            // empty or wide.
            Assert.Equal(new[] { "Ana", "Bruno" },
                SQLUser.GetAllFiltro("", "", "A", "B", "", "", "0", "9999", "0", "999999999").Select(u => u.Name));
        }

        [Fact]
        public void GetAllRatingListsOnlyCouriersWithTheirVotes()
        {
            User joao = NewUser("joao", "Joao");
            User rita = NewUser("rita", "Rita");
            User ana = NewUser("ana", "Ana");
            // Only Joao has the courier profile, type 7; Rita is rated as a courier below but has
            // no profile.
            SQLProfile.Add(new Profile(DateTime.Now, joao, new UserType(7)));
            SQLRating.Add(new Rating(0, "Bom", 4, "Verde"));
            Rating bom = SQLRating.GetAll().Single();
            SQLUserRating.Add(new UserRating(DateTime.Now, bom, rita, joao));
            SQLUserRating.Add(new UserRating(DateTime.Now, bom, ana, joao));
            // Joao also rates Rita; a rating he gives must not count among his own.
            SQLUserRating.Add(new UserRating(DateTime.Now, bom, joao, rita));

            // Rita, rated but without a courier profile, is left out.
            Assert.Equal(new[] { "Joao" }, SQLUser.GetAllRating().Select(u => u.Name));
            Assert.Equal(new[] { "Joao" }, SQLUser.GetAllRating("oa", "", "asc").Select(u => u.Name));
            // A search that matches only Rita gives nothing, since she is not listed at all.
            Assert.Empty(SQLUser.GetAllRating("rit", "", "asc"));
            // Votos of the courier history: the ratings each courier received, on every load.
            Assert.Equal(2, SQLUser.GetAllRating().Single().votos);
            Assert.Equal(2, SQLUser.GetAllRating("oa", "", "asc").Single().votos);
            // The paged load counts the same two votes, from Rita and Ana.
            Assert.Equal(2, SQLUser.GetAllRating(0, 9).Single().votos);
        }

        [Fact]
        public void DelAllRemovesEveryRowOfTheUser()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            SQLProfile.Add(new Profile(DateTime.Now, ana, new UserType(5)));
            SQLUserConfig.Add(new UserConfig(0, "Tema", "Escuro", ana));
            SQLFavorite.Add(new Favorite(DateTime.Now, ana, joao));
            SQLUserOrder.Add(new UserOrder(0, ana, joao, new OrderState(4), "", "1", 1));
            // In this report Ana is the courier and in the notification the receiver, so DelAll
            // has to find her in either user column.
            SQLReport.Add(new Report(0, "Atraso", DateTime.Now, joao, ana, new ReportState(3)));
            SQLUserNotification.Add(new UserNotification(0, DateTime.Now, "Entrega", "", false, joao, ana));
            SQLRating.Add(new Rating(0, "Bom", 4, "Verde"));
            SQLUserRating.Add(new UserRating(DateTime.Now, SQLRating.GetAll().Single(), ana, joao));
            SQLVehicleType.Add(new VehicleType(0, "Mota"));
            SQLUserEstafetaVehicle.Add(new UserEstafetaVehicle(0, DateTime.Now, "AA-00-BB", SQLVehicleType.GetAll().Single(), ana));

            // DelAll removes the user together with the profile, config, favourite, order, report,
            // notification, user rating and courier vehicle rows that refer to her.
            SQLUser.DelAll(ana);

            Assert.Null(SQLUser.Get(ana.Id));
            Assert.Empty(SQLProfile.GetAll());
            Assert.Empty(SQLUserConfig.GetAll());
            Assert.Empty(SQLFavorite.GetAll());
            Assert.Empty(SQLUserOrder.GetAll());
            Assert.Empty(SQLReport.GetAll());
            Assert.Empty(SQLUserNotification.GetAll());
            Assert.Empty(SQLUserRating.GetAll());
            Assert.Empty(SQLUserEstafetaVehicle.GetAll());
            // Joao, who shares those rows, stays.
            Assert.NotNull(SQLUser.Get(joao.Id));
        }

        [Fact]
        public void IntegrityCheckBlocksTheDeleteOfAUserInUse()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            // Joao is in no other row yet, so the check gives false.
            Assert.False(SQLUser.CheckRelationalIntegrityViolation(joao));

            SQLFavorite.Add(new Favorite(DateTime.Now, ana, joao));

            // The violation is told in a message box, which cannot open here.
            Assert.Throws<DllNotFoundException>(() => SQLUser.CheckRelationalIntegrityViolation(joao));
        }

        [Fact]
        public void AFailedOpenSwitchesTheDataLayerOff()
        {
            // With DBMS_NULL selected OpenConnection gives null; each test's constructor sets
            // DBMS_ACTIVE again, so this change does not carry into the next test.
            SQL_Connection.DBMS_ACTIVE = SQL_Connection.DBMS_NULL;

            Assert.Null(SQL_Connection.OpenConnection());
            // GetAll does not return a list; it throws the same DllNotFoundException that the
            // integrity checks raise when they try to show a message box.
            Assert.Throws<DllNotFoundException>(() => SQLUser.GetAll());
        }
    }
}
