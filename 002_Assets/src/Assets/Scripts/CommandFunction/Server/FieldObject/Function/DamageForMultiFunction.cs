/*
 * Shows a batch of damage or heal numbers. For each entry it spawns a damage prefab above the
 * target unit and colours it by the value's size against the unit's max HP. It then adds a miss
 * sound or a hit effect. Entries whose target is not a unit on the field are skipped.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// ダメージ通知のFunction(複数対応)
    /// </summary>
    public class DamageForMultiFunction : GameCommandFunction<Server.DamageForMultiCommand>
    {
        protected override void OnExecute(Server.DamageForMultiCommand command)
        {
            if(command.DataList == null)
            {
                return;
            }

            for(var i=0; i<command.DataList.Length; i++)
            {
                var data = command.DataList[i];
                var target = FieldComp.GetElementById(data.ElementId) as UnitComponent;
                if(target == null)
                {
                    continue;
                }

                var pos = target.transform.position;
                // Raising the position by the sprite height puts the number at the top of the unit
                // rather than at its base.
                pos.y += target.SpriteHeight;

                var obj = ResourceLoader.CreateObject(PrefabPath.DAMAGE);
                obj.SetParent(FieldComp.gameObject);
                obj.transform.localPosition = pos;

                var damageComp = obj.AddComponent<DamageComponent>();
                // The fraction equals value/maxHp minus 0.1, clamped to 0..1 and then smoothed.
                // For example, 60 damage on 200 max HP gives (6000−2000)/20000 = 0.2. Values up to
                // 10% of max HP give 0, and 110% or more give 1.
                float colorValue = InterpolateUtils.SmoothStepBase(Mathf.Clamp01(((float)(data.Value * 100 - target.SimpleMaxHp * 10) / (target.SimpleMaxHp * 100))));
                
                // ダメージ描画を開始する
                damageComp.Initialize(data.Value, data.Type, colorValue, data.IsCritical);

                // A miss plays only the miss sound at the target. HEAL_HP gets neither a sound nor
                // an effect, and every other type gets the normal damage effect.
                if(data.Type == DamageType.Miss)
                {
                    SoundManager.Instance.PlaySE(Sound.SE.MISS, target.gameObject, true);
                }
                else if (data.Type != DamageType.HEAL_HP)
                {
                    // ノーマルダメージのエフェクトを生成する
                    target.CreateEffect(EffectType.NORMAL_DAMAGE);
                }
            }
        }
    }
}
