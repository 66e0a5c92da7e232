/*
 * Checks the game rules that the play tests rest on, using a live ReboundHarness. SortDataThenSave
 * is called directly to place the scores of one or two players. Balls are planted with Ball<T> to
 * count lost lives in single play and, in versus, each side's points and losses. The last test
 * shows what trial mode locks.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Rebound;
using Xunit;

namespace Games.Tests.Rebound
{
    /// <summary>
    /// The rules the jobs rest on: the high-score table, lives, versus scoring and the trial gate.
    /// </summary>
    [Collection("Rebound")]
    public class RuleTests
    {
        /// <summary>
        /// Any ball placed here drops out of play and counts as lost within two frames.
        /// </summary>
        static readonly Vector2 Bottom = new Vector2(400, 705);

        [Fact]
        public void TableTakesEachPlayersScoreBelowEqualOnesShiftsTheRestDownAndDropsTheLast()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.ToMenu();
                global::Rebound.Rebound.HS_DATA table = h.Get<global::Rebound.Rebound.HS_DATA>("hs_Data");
                // A score of 50 is below every entry, so the default table is left unchanged.
                h.Call("SortDataThenSave", 50, 0);
                Assert.Equal(new[] { 20000, 15000, 10000, 6400, 3200, 1600, 800, 400, 200, 100 }, table.Score);

                // 12000 goes in as Guest between 15000 and 10000. Everything below moves down one
                // place and 100 drops off the end.
                h.Call("SortDataThenSave", 12000, 0);
                Assert.Equal(new[] { 20000, 15000, 12000, 10000, 6400, 3200, 1600, 800, 400, 200 }, table.Score);
                Assert.Equal(new[] { "Morgan", "Guest", "Riley" }, table.PlayerName[1..4]);
                Assert.Equal("Orius", table.PlayerName[9]);

                // Both new 15000s go below the existing 15000. Together they push the last two
                // entries out.
                h.Call("SortDataThenSave", 15000, 15000);
                Assert.Equal(new[] { 20000, 15000, 15000, 15000, 12000, 10000, 6400, 3200, 1600, 800 }, table.Score);
                Assert.Equal(new[] { "Morgan", "Guest", "Guest", "Guest", "Riley" }, table.PlayerName[1..6]);

                // Player two places even when player one does not.
                h.Call("SortDataThenSave", 50, 5000);
                Assert.Equal(new[] { 6400, 5000, 3200, 1600 }, table.Score[6..10]);
            }
        }

        [Fact]
        public void EachLostBallButTheEasiestCostsALifeAndTheFifthEndsTheGame()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.StartSingle();
                // The easiest ball type can fall without costing a life.
                h.Ball<EasierBall>(Bottom, Vector2.Zero);
                h.Frames(2);
                Assert.Equal(0, h.Get<int>("ballsLost"));
                for (int lost = 1; lost < 5; lost++)
                {
                    // Each hard ball lost adds one to ballsLost, and play continues through four
                    // losses.
                    h.Ball<HardBall>(Bottom, Vector2.Zero);
                    h.Frames(2);
                    Assert.Equal(lost, h.Get<int>("ballsLost"));
                    Assert.Equal(GameState.Playing, h.State);
                }

                h.Set("score", 42);
                // The fifth loss ends the game. It copies the score to playerOneScore and resets
                // ballsLost for the next game.
                h.Ball<HardBall>(Bottom, Vector2.Zero);
                h.Frames(2);
                Assert.Equal(GameState.GameOver, h.State);
                Assert.Equal(42, h.Get<int>("playerOneScore"));
                Assert.Equal(0, h.Get<int>("ballsLost"));
            }
        }

        [Fact]
        public void VersusScoresAndLosesBySideKeepsPlayingWithOneOutAndTiesOnEqualScores()
        {
            using (ReboundHarness h = new ReboundHarness(2, trial: false))
            {
                h.StartVersus();
                // Each hit is now worth 3 points, so the score shows whose paddle was hit.
                h.Set("scoreToAdd", 3);
                BallBase ball = h.Ball<MediumBall>(h.Get<Paddle>("paddle2").Position - new Vector2(0, 80), new Vector2(0, 300));
                for (int i = 0; i < 100 && h.Get<int>("score2") == 0; i++)
                    h.Frames(1);
                Assert.Equal(3, h.Get<int>("score2"));
                Assert.Equal(0, h.Get<int>("score"));

                // A ball lost on player two's side counts only against player two.
                ball.SetPosition(new Vector2(900, 705));
                ball.SetVelocity(Vector2.Zero);
                h.Frames(2);
                Assert.Equal(1, h.Get<int>("ballsLost2"));
                Assert.Equal(0, h.Get<int>("ballsLost"));

                // A ball at x 645 moving left at 200 has its X velocity reversed within one frame,
                // so a wall stands in its way there.
                BallBase atWall = h.Ball<MediumBall>(new Vector2(645, 400), new Vector2(-200, 0));
                h.Frames(1);
                Assert.True(atWall.Velocity.X > 0);

                // With only player one out, the versus game goes on.
                h.Set("ballsLost", 5);
                h.Get<List<BallBase>>("ballList").Clear();
                h.Frames(2);
                Assert.Equal(GameState.Playing, h.State);

                h.Set("score", 7);
                h.Set("score2", 7);
                // Player two going out as well ends the game, and equal scores give a tie with
                // player1Wins false.
                h.Set("ballsLost2", 5);
                h.Frames(1);
                Assert.Equal(GameState.GameOver, h.State);
                Assert.True(h.Get<bool>("scoreTied"));
                Assert.False(h.Get<bool>("player1Wins"));
            }
        }

        [Fact]
        public void TrialLocksTwoPaddleTypesAndTwoCharactersUntilATestTurnsItOff()
        {
            using (ReboundHarness h = new ReboundHarness())
            {
                h.ToMenu();
                h.Press(Buttons.A);
                // In trial mode, the type to the right of the first is refused, and A leaves the
                // screen unchanged.
                h.Press(Buttons.DPadRight);
                h.Press(Buttons.A);
                Assert.Equal(GameState.PickPlayState, h.State);
                h.Press(Buttons.DPadLeft);
                h.Press(Buttons.A);
                Assert.Equal(GameState.CharacterSelect, h.State);

                // The second character is locked in trial, so A sets characterInvalid1 instead of
                // starting.
                h.Press(Buttons.DPadRight);
                h.Press(Buttons.A);
                Assert.Equal(GameState.CharacterSelect, h.State);
                Assert.True(h.Get<bool>("characterInvalid1"));

                // With trial mode off, the same press starts play, and the trial timer stops
                // counting.
                Guide.IsTrialMode = false;
                h.Press(Buttons.A);
                Assert.Equal(GameState.Playing, h.State);
                double trialTime = h.Get<double>("trialTimer");
                h.Frames(3);
                Assert.Equal(trialTime, h.Get<double>("trialTimer"));
            }
        }
    }
}
