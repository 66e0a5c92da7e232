/*
 * Holds the default data for a level: lists of targets, obstacles, custom objects, moving
 * obstacles, teleports and buttons, plus ball start, end point, plank count, launch settings and
 * gravity. Each value is read through a virtual getter that a level subclass can override. Start
 * and end points are kept in simulation units. SetUpListForScreen gives subclasses a shared way to
 * convert whole lists of screen coordinates into simulation units.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace Ricochet
{
    class Level
    {
        /// <summary>
        /// Every list starts empty and nothing in this class fills it, so the base getters return
        /// empty collections unless a subclass overrides them.
        /// </summary>
        private List<Vector2> TargetPostions = new List<Vector2>();
        private List<Vector2> ObsticalPostions = new List<Vector2>();
        private List<float> ObsticalRoations = new List<float>();
        private List<Vector2> CustomObjectPositions = new List<Vector2>();
        private List<string> CustomObjectTextureNames = new List<string>();
        private List<MovingObsticle> MovingObsticles = new List<MovingObsticle>();
        private List<Teleport> Teleports = new List<Teleport>();


        /// <summary>
        /// Screen coordinates are converted once, at construction, so the getters hand back
        /// simulation units.
        /// </summary>
        private Vector2 EndPostion = ConvertUnits.ToSimUnits(new Vector2(1150, 650));
        private Vector2 BallStartPostion = ConvertUnits.ToSimUnits(new Vector2(50, 50));
        private int PlankAmount = 4;
        private LevelMessage m_LevelMessage = new LevelMessage(new List<string>(),true );
        private List<Button> m_Buttons = new List<Button>();

        public virtual List<Vector2> GetTargetPostions()
        {
            return TargetPostions;
        }

        public virtual List<Vector2> GetDefaultObsticalPostions()
        {
            return ObsticalPostions;
        }

        public virtual List<float> GetDefaultObsticalRotations()
        {
            return ObsticalRoations;
        }

        public virtual Vector2 GetBallStartPostion()
        {
            return BallStartPostion;
        }

        public virtual Vector2 GetEndPostion()
        {
            return EndPostion;
        }

        public virtual int GetPlankAmount()
        {
            return PlankAmount;
        }

        public virtual List<Vector2> GetCustomObjectPositions()
        {
            return CustomObjectPositions;
        }

        public virtual List<string> GetCustomObjectTextureNames()
        {
            return CustomObjectTextureNames;
        }

        /// <summary>
        /// Unlike the other getters, this one allocates a fresh empty list on every call, so
        /// anything a caller adds to it is not kept.
        /// </summary>
        public virtual List<float> GetCustomObjectRotations()
        {
            return new List<float>();
        }

        /// <summary>
        /// Builds a new list instead of changing the argument. For example, a screen point (150,
        /// 300) becomes ConvertUnits.ToSimUnits of that point, and an empty input gives an empty
        /// output.
        /// </summary>
        public List<Vector2> SetUpListForScreen(List<Vector2> list)
        {
            List<Vector2> NewList = new List<Vector2>() ; 
            foreach (Vector2 pos in list)
            {
                NewList.Add(ConvertUnits.ToSimUnits(new Vector2(pos.X, pos.Y)));
            }
            return NewList;
        }

        public virtual List<MovingObsticle> GetMovingObsticles()
        {
            return MovingObsticles;
        }

        public virtual float GetLaunchDirection()
        {
            return 3.1f;
        }

        public virtual List<Teleport> GetTeleports()
        {
            return Teleports;
        }

        public virtual Vector2 GetLevelGravity()
        {
            return new Vector2(0, 9.18f);
        }

        public virtual LevelMessage GetLevelMessages()
        {
            return m_LevelMessage;
        }

        public virtual List<Button> GetButtons()
        {
            return m_Buttons;
        }

        public virtual float GetMaxLaunchVelocity()
        {
            return 150.0f;
        }
    }
}
