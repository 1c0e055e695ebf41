/*
 * Tests the tables whose key is a pair of ids: profiles (user and user type), favourites and user
 * ratings (client and courier). Set needs the key the row had before the change, so each test
 * stores the old pair in the matching Settings field, changes the object, calls Set and checks
 * that the row was changed in place; Del afterwards goes by the new pair. The lists are checked
 * through name, type and date range filters.
 */
using System;
using System.Linq;
using PAP_GoFast_Desktop.ClassesEntidade;
using PAP_GoFast_Desktop.SQL;
using Xunit;

namespace PAP_GoFast_Desktop.Tests
{
    /// <summary>The tables keyed by a pair of ids, whose Set finds the old row through Settings.</summary>
    public class RelationTableTests : Database
    {
        [Fact]
        public void ProfileSetMovesTheRowHeldInProfileTemp()
        {
            User ana = NewUser("ana", "Ana");
            Profile profile = new Profile(new DateTime(2024, 1, 2), ana, new UserType(5));
            SQLProfile.Add(profile);
            Assert.Equal(new DateTime(2024, 1, 2), SQLProfile.Get(ana.Id, 5).DateCreate);
            // Get takes the user id and the type id; a type Ana has no profile for gives null.
            Assert.Null(SQLProfile.Get(ana.Id, 4));

            // ProfileTemp must be set before Set: it holds the row's old key, Ana and type 5,
            // which the profile object no longer carries once its type changes below.
            Settings.ProfileTemp = new Profile(ana, new UserType(5));
            profile.UserType = new UserType(7);
            SQLProfile.Set(profile);
            // One profile, of type 7, and none of type 5: the row was moved, not copied.
            Assert.Equal(7, SQLProfile.GetAllUnpaged().Single().UserType.Id);

            // Del goes by the current key, Ana and type 7.
            SQLProfile.Del(profile);
            Assert.Empty(SQLProfile.GetAllUnpaged());
        }

        [Fact]
        public void ProfileListsByTypeAndByName()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            NewUser("rita", "Rita");
            SQLProfile.Add(new Profile(DateTime.Now, ana, new UserType(5)));
            SQLProfile.Add(new Profile(DateTime.Now, joao, new UserType(7)));

            // GetAllGrafico takes a range of type descriptions; Estafeta matches only Joao's type
            // 7.
            Assert.Equal(new[] { joao.Id }, SQLProfile.GetAllGrafico("Estafeta", "Estafeta").Select(p => p.User.Id));
            // Both users with a profile come back, Joao before Ana in descending order; Rita, who
            // has none, is absent.
            Assert.Equal(new[] { joao.Id, ana.Id }, SQLProfile.GetAll("a", "", "desc").Select(p => p.User.Id));
            // Every user, with or without a profile.
            Assert.Equal(3, SQLProfile.GetAllUsers().Count);
            // In ascending order Rita comes last, and a user without a profile comes back with a
            // null UserType.
            Profile rita = SQLProfile.GetAllUsers("", "", "asc", 0, 10).Last();
            Assert.Null(rita.UserType);
            // The name search keeps only the users whose name holds the text.
            Assert.Equal(new[] { joao.Id }, SQLProfile.GetAllUsers("oa", "oa", "asc", 0, 10).Select(p => p.User.Id));
            // The profile list's filter: user type, user name and creation date ranges.
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // The type pair E keeps Joao (Estafeta) among the profiles created up to today.
            Assert.Equal(new[] { joao.Id }, SQLProfile.GetAllFiltro("E", "E", "", "", "0000-01-01", today).Select(p => p.User.Id));
            // The name pair A to B keeps Ana, whose profile made today meets a lower date bound of
            // today, so that bound takes in its own day.
            Assert.Equal(new[] { ana.Id }, SQLProfile.GetAllFiltro("", "", "A", "B", today, "9999-01-01").Select(p => p.User.Id));
            // Dates up to 2000 hold none of today's profiles.
            Assert.Empty(SQLProfile.GetAllFiltro("", "", "", "", "0000-01-01", "2000-01-01"));
        }

        [Fact]
        public void FavoriteAddGetSetDelAndFilter()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            User rui = NewUser("rui", "Rui");
            // Ana is the client and Joao the courier; Get takes the two ids in that order.
            Favorite favorite = new Favorite(new DateTime(2024, 3, 4), ana, joao);
            SQLFavorite.Add(favorite);
            Assert.Equal(new DateTime(2024, 3, 4), SQLFavorite.Get(ana.Id, joao.Id).DateAdded);
            Assert.Single(SQLFavorite.GetAllFiltro("A", "A", "J", "J", "2024-01-01", "2024-12-31"));
            // Rui is not Ana's favourite yet, so the courier pair R finds nothing.
            Assert.Empty(SQLFavorite.GetAllFiltro("A", "A", "R", "R", "2024-01-01", "2024-12-31"));

            // FavoriteTemp holds the old pair, which Set needs to find the row to change.
            Settings.FavoriteTemp = new Favorite(ana, joao);
            favorite.UserEstafeta = rui;
            SQLFavorite.Set(favorite);
            // The row moved from Joao to Rui.
            Assert.Null(SQLFavorite.Get(ana.Id, joao.Id));
            Assert.NotNull(SQLFavorite.Get(ana.Id, rui.Id));

            // Del takes the new pair, Ana and Rui.
            SQLFavorite.Del(favorite);
            Assert.Empty(SQLFavorite.GetAll());
        }

        [Fact]
        public void UserRatingAddGetSetDelAndFilters()
        {
            User ana = NewUser("ana", "Ana");
            User joao = NewUser("joao", "Joao");
            SQLRating.Add(new Rating(0, "Bom", 4, "Verde"));
            SQLRating.Add(new Rating(0, "Mau", 1, "Vermelho"));
            Rating bom = SQLRating.GetAll().Single(r => r.Descri == "Bom");
            Rating mau = SQLRating.GetAll().Single(r => r.Descri == "Mau");
            // Client Ana gives courier Joao the rating Bom.
            UserRating rating = new UserRating(new DateTime(2024, 5, 6), bom, ana, joao);
            SQLUserRating.Add(rating);
            UserRating got = SQLUserRating.Get(ana.Id, joao.Id);
            Assert.Equal((ana.Id, joao.Id, bom.Id), (got.UserClient.Id, got.UserEstafeta.Id, got.Rating.Id));
            // GetAllParaEstafeta filters by the courier's name: Joao has received one rating,
            // while Ana, only a client, has none.
            Assert.Single(SQLUserRating.GetAllParaEstafeta("Joao", "Joao"));
            Assert.Empty(SQLUserRating.GetAllParaEstafeta("Ana", "Ana"));
            // The pairs bound the client, courier, rating description and date; Ana, Joao, Bom and
            // 2024 meet them.
            Assert.Single(SQLUserRating.GetAll("A", "A", "J", "J", "B", "B", "2024-01-01", "2024-12-31"));

            // The pair of ids stays the same, but UserRatingTemp is still set so that Set can find
            // the row.
            Settings.UserRatingTemp = new UserRating(ana, joao);
            rating.Rating = mau;
            SQLUserRating.Set(rating);
            Assert.Equal(mau.Id, SQLUserRating.Get(ana.Id, joao.Id).Rating.Id);

            SQLUserRating.Del(rating);
            Assert.Null(SQLUserRating.Get(ana.Id, joao.Id));
        }
    }
}
