/*
 * Returns the model's NpcMapId as the enemy map id; a null or empty id throws instead of returning
 * a value.
 */
using System;

namespace Evtedor.GlobalMap
{
    public class NpcView : EnemyView
    {
        protected override string EnemyMapId
        {
            get
            {
                if (string.IsNullOrEmpty(_model.NpcMapId) == false)
                {
                    return _model.NpcMapId;
                }
                throw new Exception("no id to switch");
            }
        }
    }
}
