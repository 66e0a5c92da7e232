/*
 * Plays a list of Images as a frame animation on a Sprite. Frames is a working queue: its front is
 * shown, then moved to the back when looping or removed when not. originalFrames keeps the full
 * order so Reset can rebuild the queue. Start must be called before Update advances anything, and
 * a finished non-looping animation must be Reset before it can start again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace MetaEngine.Graphics
{
    public class AnimatedSprite : Sprite
    {
        protected List<Image> Frames;
        protected List<Image> originalFrames;
        public bool IsStarted { get; protected set; }
        protected float FramesPerSecond;
        protected float SecondsSinceLastFrame;
        public bool Loop;
        protected bool isReversed;
        /// <summary>
        /// Reversing flips both lists, so a later Reset keeps the new direction; setting the
        /// current value again does nothing.
        /// </summary>
        public bool IsReversed
        {
            get
            {
                return isReversed;
            }
            set
            {
                if (value != isReversed)
                {
                    Frames.Reverse();
                    originalFrames.Reverse();
                    isReversed = value;
                }
            }
        }
        
        /// <summary>
        /// Copies the caller's list, so later changes to it do not affect the animation; frames[0]
        /// becomes the first image, so the list must not be empty.
        /// </summary>
        public AnimatedSprite(List<Image> frames, float FPS, bool loop) : base(frames[0])
        {
            this.Frames = new List<Image>(frames.Count);
            foreach (Image image in frames)
            {
                Frames.Add(image);
            }
            this.FramesPerSecond = FPS;
            this.SecondsSinceLastFrame = 0;
            this.Loop = loop;
            this.IsStarted = false;
            this.isReversed = false;
            
            originalFrames = new List<Image>();
            foreach (Image image in this.Frames)
            {
                originalFrames.Add(image);
            }
        }

        public AnimatedSprite(List<Image> frames, float FPS) : this(frames, FPS, true)
        {
        }
        
        public override void Update(GameTime gameTime)
        {
            if (this.IsStarted)
            {
                this.SecondsSinceLastFrame += (float)gameTime.ElapsedGameTime.TotalSeconds;
                float secsPerFrame = 1 / this.FramesPerSecond;
                // Only one frame advances per Update even if several periods passed, and the
                // leftover time is kept. Example: FPS 10 gives 0.1 s per frame, and 0.13 s
                // accumulated shows the next frame and leaves 0.03 s.
                if (this.SecondsSinceLastFrame >= secsPerFrame)
                {
                    this.Image = Frames[0];
                    this.SecondsSinceLastFrame -= secsPerFrame;

                    if (Loop)
                    {
                        this.Frames.RemoveAt(0);
                        this.Frames.Add(this.Image);
                    }
                    else
                    {
                        this.Frames.RemoveAt(0);
                        // Once the last frame has been shown the queue is empty and the animation
                        // stops, leaving that frame as Image.
                        if (this.Frames.Count == 0)
                        {
                            this.IsStarted = false;
                        }
                    }
                }
            }
            
            // Runs whether or not the animation is started, so velocity still moves the sprite.
            base.Update(gameTime);
        }
        
        public virtual void Start()
        {
            if (IsStarted == false)
            {
                if (Frames == null)
                {
                    throw new Exception("Cannot start an animation without frame data!");
                }
                if (Frames.Count == 0)
                {
                    throw new Exception("Cannot start an animation with 0 frames. Perhaps this was a non-looped animation and your forgot to call Reset()?");
                }
                this.IsStarted = true;
                // Only a stopped animation has its timer cleared; calling Start while it is
                // running changes nothing.
                this.SecondsSinceLastFrame = 0;
            }
        }

        public virtual void Stop()
        {
            // Keeps the queue as it is, so a later Start continues from the current frame with the
            // timer cleared.
            this.IsStarted = false;
        }

        public virtual void Reset()
        {
            this.Frames.Clear();
            foreach (Image image in this.originalFrames)
            {
                this.Frames.Add(image);
            }
            this.IsStarted = false;
            this.SecondsSinceLastFrame = 0;
        }

        /// <summary>
        /// Both lists hold the same Image objects, so each is set twice; the base call then sets
        /// the Image currently shown.
        /// </summary>
        public override void SetOrigin(Vector2 origin)
        {
            foreach (Image image in this.Frames)
            {
                image.Origin = origin;
            }
            foreach (Image image in this.originalFrames)
            {
                image.Origin = origin;
            }
            base.SetOrigin (origin);
        }

        public override void SetScale(Vector2 scale)
        {
            foreach (Image image in this.Frames)
            {
                image.Scale = scale;
            }
            foreach (Image image in this.originalFrames)
            {
                image.Scale = scale;
            }
            base.SetScale (scale);
        }
    }
}
