/*
 * Single-target form of the batch damage display. It looks up one unit, spawns a damage number
 * above it tinted by the value's size relative to max HP, and adds the miss sound or a hit effect.
 */
using UnityEngine;

namespace CommandFunction
{
    /// <summary>
    /// ダメージ通知のFunction
    /// </summary>
    public class DamageFunction : GameCommandFunction<Server.DamageCommand>
    {
        protected override void OnExecute(Server.DamageCommand command)
        {
            var target = FieldComp.GetElementById(command.ElementId) as UnitComponent;
            // Nothing is shown if the element is missing or is not a unit.
            if(target == null)
            {
                return;
            }

            var pos = target.transform.position;
            pos.y += target.SpriteHeight;

            var obj = ResourceLoader.CreateObject(PrefabPath.DAMAGE);
            obj.SetParent(FieldComp.gameObject);
            obj.transform.localPosition = pos;

            var damageComp = obj.AddComponent<DamageComponent>();
            // Example: 50 damage on 100 max HP gives (5000−1000)/10000 = 0.4 before smoothing.
            // Damage at or below a tenth of max HP gives 0.
            float colorValue = InterpolateUtils.SmoothStepBase(Mathf.Clamp01(((float)(command.Value * 100 - target.SimpleMaxHp * 10) / (target.SimpleMaxHp * 100))));
            
            // ダメージ描画を開始する
            damageComp.Initialize(command.Value, command.Type, colorValue, command.IsCritical);

            // Heals match neither branch, so they show only the number.
            if(command.Type == DamageType.Miss)
            {
                SoundManager.Instance.PlaySE(Sound.SE.MISS, target.gameObject, true);
            }
            else if (command.Type != DamageType.HEAL_HP)
            {
                // ノーマルダメージのエフェクトを生成する
                target.CreateEffect(EffectType.NORMAL_DAMAGE);
            }
        }
    }
}
