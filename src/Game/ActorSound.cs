/*
 * Plays an actor's sounds through MasterAudio, building each group or variation name from a
 * configured type string plus a fixed suffix, and doing nothing when that string is empty. A
 * shared voice cooldown, counted down in Update, gates playVoice and playBeHitScreech: either one
 * that plays blocks both for a while. The other sounds ignore the cooldown.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

namespace Game
{
    //人物音效类
    public class ActorSound : MonoBehaviour
    {
        //风声类型 人物的大小：重，中，轻
        public string wooshType;
        //喊叫声类型
        public string yellType;
        //被击喊叫声
        public string beHitVictimType;
        //死亡声
        public string dieSound;
        //被击肉声
        public string beHitMeatType;
        //兵器类型
        public string weaponType;
        //足迹声
        public string stepType;
        //被击中的声音
        public string hitPointSound;

        public Beltefen.Class m_ActorProfession = Beltefen.Class.InvalidProfession;

        //喊叫CD
        private float voiceCoolDown = 0f;

        void Update()
        {
            // There is no floor, so the value keeps falling below zero; any value at or below zero
            // lets the next gated sound through.
            voiceCoolDown -= Time.deltaTime;
        }

        //喊叫
        public void playVoice( int id )
        {
            // Shouts need a profession, since both the group and variation names are built from
            // its short name.
            if ( m_ActorProfession == Beltefen.Class.InvalidProfession )
                return;
            
            if ( voiceCoolDown > 0f )
                return;

            string groupName = Game.staticactormgr.GetProfessionNameShort( m_ActorProfession ) + "Voice";

            // An id of -1 lets MasterAudio pick any variation of the group; otherwise a named
            // variation plays, e.g. id 3 appends "_03", while id 12 appends "_012".
            if ( id == -1 )
            {
   
                DarkTonic.MasterAudio.MasterAudio.PlaySound( groupName );
            }else{
                string variationName = Game.staticactormgr.GetProfessionNameShort( m_ActorProfession ) + "_0" + id;
    
                DarkTonic.MasterAudio.MasterAudio.PlaySound(groupName, 1f, null,0.0f, variationName );
            }

            // Set without checking whether the sound played, so both gated methods stay silent for
            // the next three seconds.
            voiceCoolDown = 3f;
        }

        //播放挥舞声
        public void playWoosh()
        {
            if ( string.IsNullOrEmpty(wooshType) )
                return;

            string groupName = "woosh_"  + wooshType;
  
            DarkTonic.MasterAudio.MasterAudio.PlaySound( groupName );
        }

        //播放受击声
        public void playHitPoint()
        {
            if ( string.IsNullOrEmpty(hitPointSound) )
                return;

            DarkTonic.MasterAudio.MasterAudio.PlaySound( hitPointSound );
        }

        //播放戾气音
        public void playYell( float chance = 1f )
        {
            if ( string.IsNullOrEmpty(yellType) )
                return;

            float rdChance = UnityEngine.Random.Range( 0f, 1f );
            // Random.Range is inclusive, so the default chance of 1 plays almost always and 0
            // never does.
            if ( chance > rdChance )
            {
                string variationName = yellType + "_yell";
                DarkTonic.MasterAudio.MasterAudio.PlaySound( variationName );
            }
        }

        //播放被击戾音
        public void playBeHitScreech()
        {
            if ( string.IsNullOrEmpty( beHitVictimType ) )
                return;
            

            if ( voiceCoolDown > 0f )
                return;

            float chance = 0f;

            // Actors without a profession screech with 60% odds, those with one with 30%.
            if ( m_ActorProfession == Beltefen.Class.InvalidProfession )
            {
                chance = 0.6f;
            }else{
                chance = 0.3f;
            }


            float rdChance = UnityEngine.Random.Range(0f, 1f);

            if ( chance > rdChance )
            {
                string variationName = beHitVictimType + "_victim";
                DarkTonic.MasterAudio.MasterAudio.PlaySound( variationName );
                // Only a screech that actually passed the roll starts the cooldown, two seconds
                // here against three for a shout.
                voiceCoolDown = 2f;
            }
        }

        //死亡惨叫
        public void playDie()
        {
            if ( string.IsNullOrEmpty(dieSound) )
                return;

            string variationName = dieSound + "_die";
            DarkTonic.MasterAudio.MasterAudio.PlaySound( variationName );
        }

        //播放被击肉声
        public void playBeHitFresh( string weaponTypeOfCaster )
        {
            if ( string.IsNullOrEmpty(beHitMeatType) || string.IsNullOrEmpty(weaponTypeOfCaster) )  
                return;

            // A caster weapon of "bow" plays the single "bow" group whatever this actor's meat
            // type is.
            if ( weaponTypeOfCaster == "bow" )
            {
                DarkTonic.MasterAudio.MasterAudio.PlaySound( "bow" );
                return;
            }

            string variationName = weaponTypeOfCaster + "_" + beHitMeatType;
            DarkTonic.MasterAudio.MasterAudio.PlaySound( variationName );
        }

        //脚步声
        public void playStep()
        {
            if ( string.IsNullOrEmpty(stepType) )
                return;

            string variationName = stepType + "_step";
            DarkTonic.MasterAudio.MasterAudio.PlaySound( variationName );
        }

        

    }

}
