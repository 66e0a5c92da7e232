/*
 * Runs one frame of the playing state: it keeps each player's remaining-ball count and alive flag
 * current, builds paddles on first use and moves them for the current playingState, and spawns new
 * balls on a timer. Each ball is then updated, checked against both paddles, the VS centre
 * divider, the screen edges and every other ball, and is flagged for removal once off screen. The
 * round ends when the lives or endGame conditions hold, which saves scores, resets counters and
 * switches gameState to GameOver. Flagged balls are taken out of ballList only after the update
 * loop, so indices stay stable while pairs of balls are compared.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using MetaEngine;
using MetaEngine.Graphics;
using MetaEngine.Collision;


namespace Rebound
{
    partial class Rebound : Game
    {
        void PlayingUpdate(GameTime gameTime)
        {
            // Balls left is lives minus balls lost, floored at zero. For example, Lives 3 with 5
            // lost shows 0, not -2.
            P1BallsLeft = Lives - ballsLost;
            P2BallsLeft = Lives2 - ballsLost2;
            if (P1BallsLeft < 0) { P1BallsLeft = 0; }
            if (P2BallsLeft < 0) { P2BallsLeft = 0; }

            // When both paddle textures give the same ToString result, the second paddle gets a
            // CornflowerBlue tint so the two paddles can be told apart. Only the separate-sticks
            // and co-op cases below pass paddle2Color to the constructor, and they read it only
            // when they build the paddles.
            if (paddleTexture.ToString() == paddleTexture2.ToString()) { paddle2Color = Color.CornflowerBlue; }
            else { paddle2Color = Color.White; }

            // Paddles are built only while the field is null, so each one is made once and then
            // kept and updated every frame for the selected mode.
            switch (playingState)
            {
                case PlayingState.SinglePlayer1Paddle:
                    // One paddle driven by player one's input.
                    if (paddle == null) paddle = new Paddle(this.Content, paddleTexture, ScreenSize, playingState, Color.White, playerOne);
                    paddle.UpdatePaddleOne(gameTime);
                    break;
                case PlayingState.SinglePlayer2Paddles1Follow:
                    if (paddle == null) paddle = new Paddle(this.Content, paddleTexture, ScreenSize, playingState, Color.White, playerOne);
                    // The second paddle follows the first, so it takes player one's input and a
                    // fixed white tint.
                    if (paddle2 == null) paddle2 = new Paddle(this.Content, paddleTexture2, ScreenSize, playingState, Color.White, playerOne);
                    paddle.UpdatePaddleOne(gameTime);
                    // The follow target is the first paddle's right edge at its height: (paddle.X
                    // + paddle.Image.Width, paddle.Y), summed from two vectors.
                    paddle2.UpdatePaddleTwoFollow(gameTime, new Vector2(paddle.Position.X, 0) + new Vector2(paddle.Image.Width, paddle.Position.Y));
                    break;
                case PlayingState.SinglePlayer2PaddlesSeprateSticks:
                    // Both paddles are built together when the first one is missing, and both read
                    // player one's input. One controller moves them through separate update
                    // methods.
                    if (paddle == null)
                    {
                        paddle = new Paddle(this.Content, paddleTexture, ScreenSize, playingState, Color.White, playerOne);
                        paddle2 = new Paddle(this.Content, paddleTexture2, ScreenSize, playingState, paddle2Color, playerOne);
                    }
                    paddle.UpdatePaddleOne(gameTime);
                    paddle2.UpdatePaddleTwo(gameTime);
                    break;
                case PlayingState.MultiPlayerCoop:
                    if (paddle == null)
                    {
                        // In co-op the second paddle takes playerTwo's input, and its score goes
                        // to the shared score further down.
                        paddle = new Paddle(this.Content, paddleTexture, ScreenSize, playingState, Color.White, playerOne);
                        paddle2 = new Paddle(this.Content, paddleTexture2, ScreenSize, playingState, paddle2Color, playerTwo);
                    }
                    paddle.UpdatePaddleOne(gameTime);
                    paddle2.UpdatePaddleTwo(gameTime);
                    break;
                case PlayingState.MultiPlayerVS:
                    if (paddle == null)
                    {
                        paddle = new Paddle(this.Content, paddleTexture, ScreenSize, playingState, Color.White, playerOne);
                        paddle2 = new Paddle(this.Content, paddleTexture2, ScreenSize, playingState, Color.White, playerTwo);
                        // The Wall is created only in VS mode, together with the two paddles.
                        wall = new Wall(this.Content, ScreenSize, input, playingState, Color.White);
                    }
                    paddle.UpdatePaddleOne(gameTime);
                    paddle2.UpdatePaddleTwo(gameTime);
                    break;
            }
            // Any ball whose Y lies within the 100 pixels above the paddle's Y snaps the paddle's
            // X to the ball's X. For example, with the paddle at Y 600, a ball at (300, 540) moves
            // the paddle to X 300. With several such balls, the last one in the list wins.
            for (int q = 0; q < ballList.Count; q++)
            {
                if (ballList[q].Position.Y >= paddle.Position.Y - 100 && ballList[q].Position.Y <= paddle.Position.Y)
                {
                    paddle.SetPosition(new Vector2(ballList[q].Position.X, paddle.Position.Y));
                }
            }
            // Player one is out once ballsLost reaches Lives. Player two can only be out in VS, so
            // in every other mode player2Alive is forced true.
            if (ballsLost >= Lives) { player1Alive = false; }
            else { player1Alive = true; }
            if (playingState == PlayingState.MultiPlayerVS)
            {
                if (ballsLost2 >= Lives2) { player2Alive = false; }
                else { player2Alive = true; }
            }
            else { player2Alive = true; }
            //create ball 
            elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // With no balls in play the timer runs four times as fast (one normal increment plus
            // three more). A 10-second wait then takes 2.5 seconds.
            if (ballList.Count < 1) { elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds * 3; }
            if (elapsedTime >= ballTimer)
            {
                // ballTimer is set to 10 before the subtraction, so the overshoot past the old
                // threshold is carried over against a 10-second interval.
                ballTimer = 10.0f;
                elapsedTime -= ballTimer;
                if (playingState == PlayingState.MultiPlayerVS)
                {
                    // rand.Next(30) gives 0 to 29, which falls into three equal bands of ten:
                    // hard, medium and easy. When no eligible player is alive, ballType keeps its
                    // previous value.
                    if (player1Alive || player2Alive) { ballType = rand.Next(30); }
                }
                else { if (player1Alive) { ballType = rand.Next(30); } }
                if (ballType < 10)
                {
                    //create HardBall
                    if (player1Alive || player2Alive)
                    {
                        // Spawn rules for every ball type: X is picked at random and Y is the
                        // ball's image height, near the top. Random.Next's upper bound is
                        // exclusive.
                        HardBall theBall = new HardBall(this.Content, ScreenSize);
                        if (playingState == PlayingState.SinglePlayer1Paddle)
                        {
                            // The single-paddle spawn range is the middle half of the screen,
                            // inset by the ball width plus 50. For example, with width 1280 and a
                            // 40-pixel ball, X falls between 410 and 869.
                            theBall.SetPosition(new Vector2(rand.Next(((int)ScreenSize.X / 4) + (int)theBall.Image.Width + 50, (int)(ScreenSize.X * 0.75f
                            - theBall.Image.Width - 50)), theBall.Image.Height));
                        }
                        else
                        {
                            // If only player one is alive, the ball spawns in the left half. If
                            // only player two is alive, it spawns in the right half. Outside VS,
                            // player2Alive is always true, so the first of these branches is not
                            // taken there.
                            if (player1Alive && !player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width + 50, (int)((ScreenSize.X / 2) - theBall.Image.Width - 50)), theBall.Image.Height));
                            }
                            else if (!player1Alive && player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next(((int)(ScreenSize.X / 2)) + (int)theBall.Image.Width + 50, (int)ScreenSize.X - (int)theBall.Image.Width - 50), theBall.Image.Height));
                            }
                            else if (player1Alive && player2Alive && (playingState == PlayingState.MultiPlayerVS))
                            {
                                // With both VS players alive, each side gets its own ball. theBall
                                // goes in the left half and theBall2 in the right half, from 50
                                // past the centre up to the width minus the ball's radius.
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width + 50, (int)((ScreenSize.X / 2) - theBall.Image.Width - 50)), theBall.Image.Height));
                                HardBall theBall2 = new HardBall(this.Content, ScreenSize);
                                theBall2.SetPosition(new Vector2(rand.Next(((int)ScreenSize.X / 2) + 50, ((int)ScreenSize.X) - (int)theBall2.Radius), theBall.Image.Height));
                                theBall2.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall2);
                                // theBall2 is added to the list immediately. theBall is added by
                                // the shared code after this if-chain.
                                theBall2.canBounce = true;
                            }
                            else
                            {
                                // Other cases spread over the full width, but a ball landing
                                // within 50 pixels of the centre is re-rolled up to twice. After
                                // the second re-roll it stays wherever it lands.
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width + 50, (int)ScreenSize.X - (int)theBall.Image.Width - 50), theBall.Image.Height));
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                            }
                        }
                        // In VS every built ball is added. In other modes the ball is added only
                        // while player one is alive, because player2Alive being forced true can
                        // let a ball be built after player one is out.
                        if (playingState == PlayingState.MultiPlayerVS)
                        {
                            // The starting horizontal speed is -5 to 4 and the vertical speed is
                            // zero. canBounce starts true so the divider and other bounce checks
                            // can act on the ball.
                            theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                            ballList.Add(theBall);
                            theBall.canBounce = true;
                        }
                        else
                        {
                            if (player1Alive)
                            {
                                theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall);
                                theBall.canBounce = true;
                            }
                        }
                    }
                }
                else if (ballType >= 10 && ballType < 20)
                {
                    //create MediumBall
                    if (player1Alive || player2Alive)
                    {
                        MediumBall theBall = new MediumBall(this.Content, ScreenSize);
                        if (playingState == PlayingState.SinglePlayer1Paddle)
                        {
                            // Medium and easy balls use the middle-half range with a 20-pixel
                            // inset instead of the 50-pixel inset used for hard balls.
                            theBall.SetPosition(new Vector2(rand.Next(((int)(ScreenSize.X / 4)) + (int)theBall.Image.Width, (int)(ScreenSize.X * 0.75f
                               - (int)theBall.Image.Width - 20)), theBall.Image.Height));
                        }
                        else
                        {
                            if (player1Alive && !player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)((ScreenSize.X / 2) - theBall.Image.Width - 20)), theBall.Image.Height));
                            }
                            else if (!player1Alive && player2Alive)
                            {
                                // The right-half range starts at the centre minus the ball width
                                // plus 20, so it can begin slightly left of the centre line.
                                theBall.SetPosition(new Vector2(rand.Next(((int)(ScreenSize.X / 2)) - (int)theBall.Image.Width + 20, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height));
                            }
                            else if (player1Alive && player2Alive && (playingState == PlayingState.MultiPlayerVS))
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width + 50, (int)((ScreenSize.X / 2) - theBall.Image.Width - 50)), theBall.Image.Height));
                                MediumBall theBall2 = new MediumBall(this.Content, ScreenSize);
                                // Unlike the hard ball's random right-side spot, this second
                                // ball's X is theBall's OldPosition.X shifted right by half the
                                // screen plus 100.
                                theBall2.SetPosition(new Vector2(theBall.OldPosition.X + (ScreenSize.X / 2) + 100, theBall.Image.Height));
                                theBall2.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall2);
                                theBall2.canBounce = true;
                            }
                            else
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height));
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                            }
                        }
                        if (playingState == PlayingState.MultiPlayerVS)
                        {
                            theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                            ballList.Add(theBall);
                            theBall.canBounce = true;
                        }
                        else
                        {
                            if (player1Alive)
                            {
                                theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall);
                                theBall.canBounce = true;
                            }
                        }
                    }
                }
                else if (ballType >= 20 && ballType < 30)
                {
                    //create EasyBall
                    if (player1Alive || player2Alive)
                    {
                        // Same placement and adding rules as the medium ball, but with the
                        // EasyBall type.
                        EasyBall theBall = new EasyBall(this.Content, ScreenSize);
                        if (playingState == PlayingState.SinglePlayer1Paddle)
                        {
                            theBall.SetPosition(new Vector2(rand.Next(((int)(ScreenSize.X / 4)) + (int)theBall.Image.Width, (int)(ScreenSize.X * 0.75f
                               - theBall.Image.Width - 20)), theBall.Image.Height));
                        }
                        else
                        {
                            if (player1Alive && !player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)((ScreenSize.X / 2) - theBall.Image.Width - 20)), theBall.Image.Height));
                            }
                            else if (!player1Alive && player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next(((int)(ScreenSize.X / 2)) - (int)theBall.Image.Width + 20, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height));
                            }
                            else if (player1Alive && player2Alive && (playingState == PlayingState.MultiPlayerVS))
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width + 50, (int)((ScreenSize.X / 2) - theBall.Image.Width - 50)), theBall.Image.Height));
                                EasyBall theBall2 = new EasyBall(this.Content, ScreenSize);
                                theBall2.SetPosition(new Vector2(theBall.OldPosition.X + (ScreenSize.X / 2) + 100, theBall.Image.Height));
                                theBall2.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall2);
                                theBall2.canBounce = true;
                            }
                            else
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height));
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                            }
                        }
                        if (playingState == PlayingState.MultiPlayerVS)
                        {
                            theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                            ballList.Add(theBall);
                            theBall.canBounce = true;
                        }
                        else
                        {
                            if (player1Alive)
                            {
                                theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall);
                                theBall.canBounce = true;
                            }
                        }
                    }
                }
                else
                {
                    //create EasyBall
                    if (player1Alive || player2Alive)
                    {
                        // Reached only if ballType already held a value outside 0 to 29, since
                        // rand.Next(30) never produces one. It builds an EasyBall with the same
                        // rules as the band above.
                        EasyBall theBall = new EasyBall(this.Content, ScreenSize);

                        if (playingState == PlayingState.SinglePlayer1Paddle)
                        {
                            theBall.SetPosition(new Vector2(rand.Next(((int)ScreenSize.X / 4) + (int)theBall.Image.Width, (int)(ScreenSize.X * 0.75f
                               - theBall.Image.Width - 20)), theBall.Image.Height));
                        }
                        else
                        {
                            if (player1Alive && !player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)((ScreenSize.X / 2) - theBall.Image.Width - 20)), theBall.Image.Height));
                            }
                            else if (!player1Alive && player2Alive)
                            {
                                theBall.SetPosition(new Vector2(rand.Next(((int)(ScreenSize.X / 2)) - (int)theBall.Image.Width + 20, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height));
                            }
                            else if (player1Alive && player2Alive && (playingState == PlayingState.MultiPlayerVS))
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width + 50, (int)((ScreenSize.X / 2) - theBall.Image.Width - 50)), theBall.Image.Height));
                                EasyBall theBall2 = new EasyBall(this.Content, ScreenSize);
                                theBall2.SetPosition(new Vector2(theBall.OldPosition.X + (ScreenSize.X / 2) + 100, theBall.Image.Height));
                                theBall2.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall2);
                                theBall2.canBounce = true;
                            }
                            else
                            {
                                theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height));
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                                if ((theBall.Position.X < (ScreenSize.X / 2) + 50) && theBall.Position.X > (ScreenSize.X / 2) - 50) { theBall.SetPosition(new Vector2(rand.Next((int)theBall.Image.Width, (int)ScreenSize.X - (int)theBall.Image.Width), theBall.Image.Height)); }
                            }
                        }
                        if (playingState == PlayingState.MultiPlayerVS)
                        {
                            theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                            ballList.Add(theBall);
                            theBall.canBounce = true;
                        }
                        else
                        {
                            if (player1Alive)
                            {
                                theBall.SetVelocity(new Vector2(rand.Next(-5, 5), 0));
                                ballList.Add(theBall);
                                theBall.canBounce = true;
                            }
                        }
                    }

                }

                // Every spawn cycle raises the points each paddle hit is worth. After the third
                // spawn, for example, each scoring hit adds 3. The value goes back to 0 only when
                // the round ends.
                scoreToAdd += 1;
            }

            //update balls
            for (int i = ballList.Count - 1; i >= 0; --i)
            {
                // The loop runs from the end of the list backwards. The inner ball-to-ball check
                // compares ball i only with earlier indices, so each pair is tested once per
                // frame.
                ballList[i].Update(gameTime);
                // While SparkleBool is set, light particles are emitted at the ball's position
                // every frame. A ball that has just been downgraded is created with this flag on.
                if (ballList[i].SparkleBool)
                {
                    multiLights.AddParticles(ballList[i].Position);
                }
                // The collision timer drops by 10 per frame, and a scoring hit sets it back to
                // 500. After one hit, further paddle contacts stop scoring for 50 frames, while
                // the bounce and particles still happen.
                ballList[i].collisionTimer -= 10;

                //check if ball hit Paddle 

                if (!ballList[i].isOffScreen)
                {
                    // CollisionReaction.React is given Detect's result and its return value is
                    // treated as a hit. Balls already off screen are skipped so they cannot be
                    // bounced back.
                    if (CollisionReaction.React(ballList[i], paddle, CollisionDetection.Detect(ballList[i], paddle)))
                    {
                        PaddleOneVibrating = true;
                        ballList[i].canBounce = true;
                        explosion.AddParticles(paddle.Position);
                        if (ballList[i].collisionTimer <= 0)
                        {
                            ballList[i].collisionTimer = 500;
                            ballList[i].paddleCollisions += 1;
                            sound.Play(BallHit);
                            score += scoreToAdd;
                        }
                        // For paddle one, the downgrade check runs on every contact frame, not
                        // only on scoring hits, but the count only rises on scoring hits.
                        if (ballList[i].paddleCollisions >= 5)
                        {
                            // After five scoring hits the ball steps down one level: Hard becomes
                            // Medium, Medium becomes Easy, and Easy becomes Easier. An EasierBall
                            // matches none of these branches and stays as it is.
                            if (ballList[i] is HardBall)
                            {
                                Vector2 tempPos = ballList[i].Position;
                                Vector2 tempVelocity = ballList[i].Velocity;
                                // A new object replaces the ball, so its position and velocity are
                                // copied across to keep the motion unbroken.
                                ballList[i] = new MediumBall(this.Content, ScreenSize);
                                ballList[i].SparkleBool = true;
                                ballList[i].SetPosition(tempPos);
                                ballList[i].SetVelocity(tempVelocity);
                            }
                            else if (ballList[i] is MediumBall)
                            {
                                Vector2 tempPos = ballList[i].Position;
                                Vector2 tempVelocity = ballList[i].Velocity;
                                ballList[i] = new EasyBall(this.Content, ScreenSize);
                                ballList[i].SparkleBool = true;
                                ballList[i].SetPosition(tempPos);
                                ballList[i].SetVelocity(tempVelocity);
                            }
                            else if (ballList[i] is EasyBall)
                            {
                                Vector2 tempPos = ballList[i].Position;
                                Vector2 tempVelocity = ballList[i].Velocity;
                                ballList[i] = new EasierBall(this.Content, ScreenSize);
                                ballList[i].SparkleBool = true;
                                ballList[i].SetPosition(tempPos);
                                ballList[i].SetVelocity(tempVelocity);
                            }
                            // This resets the count on whichever object now sits at this index, so
                            // the next downgrade needs another five hits.
                            ballList[i].paddleCollisions = 0;
                        }
                    }
                }

                // paddle2 is checked for null because single-paddle mode never builds it.
                if (paddle2 != null && !ballList[i].isOffScreen)
                {
                    if (CollisionReaction.React(ballList[i], paddle2, CollisionDetection.Detect(ballList[i], paddle2)))
                    {
                        // Only the modes with two human players set the second paddle's vibration
                        // flag. In the two single-player two-paddle modes it stays off.
                        if (playingState == PlayingState.MultiPlayerCoop || playingState == PlayingState.MultiPlayerVS)
                        {
                            PaddleTwoVibrating = true;
                        }
                        ballList[i].canBounce = true;
                        explosion.AddParticles(paddle2.Position);
                        if (ballList[i].collisionTimer <= 0)
                        {
                            ballList[i].paddleCollisions += 1;
                            ballList[i].collisionTimer = 500;
                            sound.Play(BallHit);
                            // In VS, hits on the second paddle score for player two. In every
                            // other mode they add to the shared player-one score.
                            if (playingState == PlayingState.MultiPlayerVS)
                            {
                                score2 += scoreToAdd;
                            }
                            else { score += scoreToAdd; }
                            
                            // For paddle two the downgrade check sits inside the scoring branch,
                            // so it runs only on frames where the collision timer has expired.
                            if (ballList[i].paddleCollisions >= 5)
                            {
                                if (ballList[i] is HardBall)
                                {
                                    Vector2 tempPos = ballList[i].Position;
                                    Vector2 tempVelocity = ballList[i].Velocity;
                                    ballList[i] = new MediumBall(this.Content, ScreenSize);
                                    ballList[i].SparkleBool = true;
                                    ballList[i].SetPosition(tempPos);
                                    ballList[i].SetVelocity(tempVelocity);
                                }
                                else if (ballList[i] is MediumBall)
                                {
                                    Vector2 tempPos = ballList[i].Position;
                                    Vector2 tempVelocity = ballList[i].Velocity;
                                    ballList[i] = new EasyBall(this.Content, ScreenSize);
                                    ballList[i].SparkleBool = true;
                                    ballList[i].SetPosition(tempPos);
                                    ballList[i].SetVelocity(tempVelocity);
                                }
                                else if (ballList[i] is EasyBall)
                                {
                                    Vector2 tempPos = ballList[i].Position;
                                    Vector2 tempVelocity = ballList[i].Velocity;
                                    ballList[i] = new EasierBall(this.Content, ScreenSize);
                                    ballList[i].SparkleBool = true;
                                    ballList[i].SetPosition(tempPos);
                                    ballList[i].SetVelocity(tempVelocity);
                                }
                                ballList[i].paddleCollisions = 0;
                            }
                        }
                    }
                }
                if (playingState == PlayingState.MultiPlayerVS)
                {
                    // The VS centre divider lies below the top sixth of the screen. A ball just
                    // right of centre, within one radius, is pushed right, and one just left is
                    // pushed left. For example, with width 1280 and radius 20, a ball at X 650
                    // gets a positive X speed.
                    if (ballList[i].Position.X > ScreenSize.X / 2 && ballList[i].Position.X < (ScreenSize.X / 2) + ballList[i].Radius
                        && ballList[i].Position.Y > ScreenSize.Y / 6 && ballList[i].canBounce)
                    {
                        ballList[i].SetVelocity(new Vector2(Math.Abs(ballList[i].Velocity.X), ballList[i].Velocity.Y));
                        // canBounce is cleared so the divider flips the ball only once. It is set
                        // again by a paddle hit, a side edge or contact with another ball.
                        ballList[i].canBounce = false;
                    }
                    if (ballList[i].Position.X < ScreenSize.X / 2 && ballList[i].Position.X > (ScreenSize.X / 2) - ballList[i].Radius
                        && ballList[i].Position.Y > ScreenSize.Y / 6 && ballList[i].canBounce)
                    {
                        ballList[i].SetVelocity(new Vector2(Math.Abs(ballList[i].Velocity.X) * -1, ballList[i].Velocity.Y));
                        ballList[i].canBounce = false;
                    }
                }
                // Reaching within 50 pixels of either side edge sets canBounce again. Because this
                // is an else-if chain, the off-screen check only runs for balls whose X lies
                // between these margins.
                if (ballList[i].Position.X <= 50)
                {
                    ballList[i].canBounce = true;
                }
                else if (ballList[i].Position.X >= ScreenSize.X - 50)
                {
                    ballList[i].canBounce = true;
                }
                else if (ballList[i].isOffScreen)
                {
                    // Play BallLost
                    sound.Play(BallLost);
                    // A lost EasierBall plays the sound and is removed, but it does not count
                    // against any player's lives.
                    if (!(ballList[i] is EasierBall))
                    {
                        if (playingState == PlayingState.MultiPlayerVS)
                        {
                            // In VS the loss goes to the player whose half the ball left from;
                            // exactly at the centre counts for player one. Each count stops rising
                            // once it reaches 5.
                            if (ballList[i].Position.X <= ScreenSize.X / 2 && ballsLost <= 4) { ballsLost += 1; }
                            else if (ballList[i].Position.X >= ScreenSize.X / 2 && ballsLost2 <= 4) { ballsLost2 += 1; }
                        }
                        else
                        {
                            ballsLost += 1;
                        }
                    }
                    // Removal is only flagged here. The list is pruned after this loop so that
                    // index i stays valid for the pair checks below.
                    ballList[i].removeMe = true;
                }
                // Ball-to-ball collisions are skipped entirely when isEasy is set. Any contact
                // between two balls sets canBounce again on ball i.
                if (!isEasy)
                {
                    for (int j = 0; j < i; j++)
                    {
                        if (gameState != GameState.GameOver)
                        {
                            if (CollisionReaction.React(ballList[i], ballList[j], CollisionDetection.Detect(ballList[i], ballList[j])))
                            {
                                ballList[i].canBounce = true;
                            }
                        }
                    }
                }
            }
            // Outside VS, or when endGame is set, the round can only end once no balls remain.
            // Outside VS it then also needs player one to have lost all lives, unless endGame
            // forces the end.
            if ((playingState != PlayingState.MultiPlayerVS || endGame) && ballList.Count < 1)
            {
                if (ballsLost >= Lives || endGame)
                {
                    // Scores are saved before they are zeroed. The same order applies to the
                    // copies into playerOneScore and playerTwoScore, which keep the final scores
                    // for use after the round.
                    SortDataThenSave(score, score2);
                    // Play GameOver
                    sound.Play(GameOver);
                    ballsLost = 0;
                    ballsLost2 = 0;
                    playerOneScore = score;
                    playerTwoScore = score2;
                    score = 0;
                    score2 = 0;
                    canPushTimer = 0;
                    player1Ready = false;
                    player2Ready = false;
                    for (int i = ballList.Count - 1; i >= 0; --i)
                    {
                        ballList.RemoveAt(i);
                    }
                    // Resetting scoreToAdd means a new round again starts at one point per hit
                    // after its first spawn.
                    elapsedMenuTime = 0;
                    scoreToAdd = 0;
                    gameState = GameState.GameOver;
                }
            }
            else if ((ballsLost >= Lives && ballsLost2 >= Lives2) || endGame)
            {
                if (ballList.Count < 1)
                {
                    canweSaveYet = false;
                    SortDataThenSave(score, score2);
                    // Play GameOver
                    sound.Play(GameOver);
                    playerOneScore = score;
                    playerTwoScore = score2;
                    // The higher score wins. On a tie, scoreTied is set and player1Wins keeps
                    // whatever value it had before.
                    if (playerOneScore > playerTwoScore) { player1Wins = true; scoreTied = false; }
                    else if (playerOneScore == playerTwoScore) { scoreTied = true; }
                    else { player1Wins = false; scoreTied = false; }
                    score = 0;
                    score2 = 0;
                    ballsLost = 0;
                    ballsLost2 = 0;
                    canPushTimer = 0;
                    player1Ready = false;
                    player2Ready = false;
                    for (int i = ballList.Count - 1; i >= 0; --i)
                    {
                        ballList.RemoveAt(i);
                    }
                    elapsedMenuTime = 0;
                    scoreToAdd = 0;
                    gameState = GameState.GameOver;
                }
            }
            // check for removed balls
            for (int i = ballList.Count - 1; i >= 0; --i)
            {
                // Balls flagged earlier in this frame, or in the same frame the round ended, are
                // removed here from the back so the remaining indices do not shift.
                if (ballList[i].removeMe)
                {
                    ballList.RemoveAt(i);
                }
            }
            // endGame forces the round over whatever the ball count. It runs only when the branches
            // above did not already end the round, so their final scores stand.
            if (endGame && gameState != GameState.GameOver)
            {
                // Play GameOver
                sound.Play(GameOver);
                // This resets the same counters as the round-end branches above. It does not call
                // SortDataThenSave, compare the two scores or reset scoreToAdd.
                ballsLost = 0;
                ballsLost2 = 0;
                canPushTimer = 0;
                playerOneScore = score;
                playerTwoScore = score2;
                score = 0;
                score2 = 0;
                player1Ready = false;
                player2Ready = false;
                // Balls still in play are discarded here, since endGame does not wait for the list
                // to empty.
                for (int i = ballList.Count - 1; i >= 0; --i)
                {
                    ballList.RemoveAt(i);
                }
                elapsedMenuTime = 0;
                gameState = GameState.GameOver;
            }
        }
    }
}
