/*
 * Shows a sequence of text messages one at a time in a fixed on-screen box, with a Next prompt
 * and, after the first message, a Back prompt. The constructor takes the message list and a timer
 * flag, and LoadContent must load the three textures before Draw is called. The caller moves
 * through the list with SetNextMessage and SetPreviousMessage, checking IsDisplaying and
 * CanGoBack. When the timer is enabled, Draw also advances the message itself, and the sequence
 * ends once the index runs past the last message.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;
#endregion

namespace Ricochet
{
    public class LevelMessage
    {
        /// <summary>
        /// Ctor, create a level message
        /// </summary>
        /// <param name="MessagesToDisplay"></param>
        public LevelMessage(List<string> MessagesToDisplay, bool EnableTimer)
        {
            // A null or empty list leaves every other field at its default, including a null
            // message list and a null wrapper. Draw then does nothing, but SetNextMessage and
            // SetPreviousMessage both read the list.
            if (MessagesToDisplay == null || MessagesToDisplay.Count == 0)
            {
                m_IsDisplaying = false;
            }
            else
            {
                m_MessagesToDisplay = MessagesToDisplay;
                m_timeout = 0;
                m_TimerEnabled = EnableTimer;
                m_CurrentMessageIndex = 0;
                // Back starts disabled because index 0 has no earlier message.
                m_BackButtonEnabled = false;
                m_CurrentMessage = MessagesToDisplay[m_CurrentMessageIndex];
                m_IsDisplaying = true;
                m_wrapper = new TextWrapper();
            }
        }

        /// <summary>
        /// Load the content for the messages
        /// </summary>
        /// <param name="content"></param>
        public void LoadContent(ContentManager content)
        {
            m_MessageBackground = content.Load<Texture2D>("LevelMessageBackground");
            m_NextButton = content.Load<Texture2D>("AButton");
            m_BackButton = content.Load<Texture2D>("BButton");
        }

        public bool IsDisplaying
        {
            get { return m_IsDisplaying; }
        }

        /// <summary>
        /// Updates the current message with the next message
        /// </summary>
        public void SetNextMessage()
        {
            // The index goes up before the bounds check. Example with two messages at index 1: it
            // becomes 2, and Count 2 is not greater than 2, so display ends while the index stays
            // at 2 and Back stays enabled.
            m_CurrentMessageIndex++;
            m_BackButtonEnabled = true;
            if (m_MessagesToDisplay.Count > m_CurrentMessageIndex)
            {
                m_CurrentMessage = m_MessagesToDisplay[m_CurrentMessageIndex];
                // Resetting the counter gives each message its own full timer span in Draw.
                m_timeout = 0;
            }
            else
            {
                m_IsDisplaying = false;
            }
        }

        /// <summary>
        /// Set the current message to the previous message
        /// </summary>
        public void SetPreviousMessage()
        {
            // Example: from index 1 it becomes 0, Back is disabled and message 0 is shown. From
            // index 0 it becomes -1 and is put back to 0, leaving the current message and timer as
            // they were.
            m_CurrentMessageIndex--;
            if (m_CurrentMessageIndex >= 0)
            {
                if (m_CurrentMessageIndex == 0)
                {
                    m_BackButtonEnabled = false;
                }
                m_CurrentMessage = m_MessagesToDisplay[m_CurrentMessageIndex];
                m_timeout = 0;
            }
            else
            {
                m_CurrentMessageIndex = 0;
                m_BackButtonEnabled = false;
            }
        }

        public void Draw(SpriteBatch spriteBatch, SpriteFont FontToRender)
        {
            if (m_IsDisplaying)
            {
                if (m_TimerEnabled) 
                {
                    // The timer counts Draw calls, not elapsed time. The counter reaches 301 on
                    // the 301st call, which moves to the next message.
                    m_timeout++;
                    if (m_timeout > 300)
                    {
                        // If this ends the sequence, the rest of this call still draws the box
                        // once more with the last message, because m_IsDisplaying was checked
                        // before the advance.
                        SetNextMessage();
                    }
                }
                // Drawn at fixed coordinates with no Begin or End here, so the caller must already
                // have started the SpriteBatch.
                spriteBatch.Draw(m_MessageBackground, new Vector2(320, 150), Color.White);
                m_wrapper.WrapText(m_CurrentMessage, new Vector2(620, 300), spriteBatch, FontToRender, Color.Black);
                spriteBatch.Draw(m_NextButton, new Vector2(820, 450), Color.White);
                spriteBatch.DrawString(FontToRender, "Next ", new Vector2(780, 480), Color.Black);
                if (m_BackButtonEnabled)
                {
                    spriteBatch.Draw(m_BackButton, new Vector2(350, 450), Color.White);
                    spriteBatch.DrawString(FontToRender, " Back", new Vector2(420, 480), Color.Black);
                }
            }
        }

        public bool CanGoBack
        {
            get { return m_BackButtonEnabled; }
        }

        private List<string> m_MessagesToDisplay;
        private int m_timeout;
        private int m_CurrentMessageIndex;
        private string m_CurrentMessage;
        private bool m_TimerEnabled;
        private Texture2D m_MessageBackground;
        private Texture2D m_NextButton;
        private Texture2D m_BackButton;
        private bool m_BackButtonEnabled;
        private bool m_IsDisplaying;

        // Text helper object
        private TextWrapper m_wrapper;
    }
}
