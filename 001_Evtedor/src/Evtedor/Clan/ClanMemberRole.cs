/*
 * Represents a clan member's rank as a small value type and answers what that rank may do in the
 * clan. Values come from Create, which parses a role name case-insensitively, so server strings,
 * definition keys and enum names all go through the same path; a null or empty name becomes the
 * None rank. Permission checks compare the private rank directly, and the checks that act on
 * another member also require that member to rank strictly lower, through IsUpwards. Display
 * colors live in one static table shared by every value; InitializeColors fills it and has to run
 * before Color is read.
 */
using UnityEngine;
using Elravan.Common;
using Elravan.Locale;
using Elravan.Log;
using Elravan.Server;
using Evtedor.Clan;
using Evtedor.Extension;
using Evtedor.Utils;
using lanvetor.evtedor.clanData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Debug = UnityEngine.Debug;

namespace Evtedor.Clan
{
    public struct ClanMemberRole : IMapEditableRestriction, IComparable<ClanMemberRole>
    {
        /// <summary>
        /// The only instance state; equality, hashing, ordering and every permission depend on it
        /// alone.
        /// </summary>
        private readonly Role _role;
        /// <summary>
        /// Shared by all roles; only InitializeColors writes it and only Color reads it.
        /// </summary>
        private static readonly Dictionary<Role, Color> _roleColors = new Dictionary<Role, Color>();

        private ClanMemberRole(Role role)
        {
            _role = role;
        }

        /// <summary>
        /// Coleader and Officer share one limit group, so both report "officer"; any other rank
        /// reports its own lowercase name, e.g. "defender".
        /// </summary>
        public string LimitGroupId
        {
            get
            {
                if (_role == Role.Coleader || _role == Role.Officer)
                {
                    return Role.Officer.ToString().ToLower();
                }
                return _role.ToString().ToLower();
            }
        }

        /// <summary>
        /// Lists every rank id in this role's limit group: both "coleader" and "officer" for either
        /// of those ranks, otherwise only this role's own name.
        /// </summary>
        public string[] GetLimitGroup
        {
            get
            {
                if (_role == Role.Coleader || _role == Role.Officer)
                {
                    return new [] { Role.Coleader.ToString().ToLower(), Role.Officer.ToString().ToLower() };
                }
                return new [] { _role.ToString().ToLower() };
            }
        }

        /// <summary>
        /// Builds one role per rank in enum order, Leader first, and leaves out None; each goes
        /// through Create with its lowercase name, which parses back to the same rank.
        /// </summary>
        public static ClanMemberRole[] GetValues()
        {
            var values = Enum.GetValues(typeof(Role));
            var list = new List<ClanMemberRole>();
            for (int i = 0; i < values.Length; i++)
            {
                if ((Role) values.GetValue(i) != Role.None)
                {
                    list.Add(Create(values.GetValue(i).ToString().ToLower()));
                }
            }

            return list.ToArray();
        }

        /// <summary>
        /// Keys are parsed by Create, so any casing works, but a key that names no rank makes
        /// Enum.Parse throw and stops the loop; calling again overwrites colors already set instead
        /// of failing on duplicate keys.
        /// </summary>
        public static void InitializeColors(lanvetor.evtedor.defData.DefData defs)
        {
            foreach (var p in defs.clan.roleNameColors)
            {
                var role = Create(p.Key)._role;
                var color = Converter.HexToColor(p.Value);
                if (_roleColors.ContainsKey(role))
                {
                    _roleColors[role] = color;
                }
                else
                {
                    _roleColors.Add(role, color);
                }
            }
        }

        /// <summary>
        /// A null member yields the None rank rather than an exception.
        /// </summary>
        public static ClanMemberRole Create(ClanMember member)
        {
            return Create(member == null ? null : member.role);
        }

        /// <summary>
        /// Parsing ignores case, so "Officer" and "officer" give the same rank; a non-empty string
        /// that names no rank throws from Enum.Parse.
        /// </summary>
        public static ClanMemberRole Create(string role)
        {
            if (!string.IsNullOrEmpty(role))
            {
                return new ClanMemberRole((Role)Enum.Parse(typeof(Role), role, true));
            }
            return new ClanMemberRole(Role.None);
        }

        public bool IsLeader
        {
            get { return _role == Role.Leader; }
        }

        /// <summary>
        /// Lower enum values are higher ranks, so this is true only when this role strictly
        /// outranks the other: Coleader (1) against Officer (2) is true, Officer against Coleader
        /// is false, and equal ranks give false. Any real rank outranks None (100).
        /// </summary>
        public bool IsUpwards(ClanMemberRole role)
        {
            return (int)_role < (int)role._role;
        }

        /// <summary>
        /// Only Leader and Coleader; unlike most checks here, Officer is left out.
        /// </summary>
        public bool CanEdit()
        {
            return _role == Role.Leader || _role == Role.Coleader;
        }

        public bool CanEditCarrierItems()
        {
            return _role == Role.Leader || _role == Role.Officer || _role == Role.Coleader;
        }

        /// <summary>
        /// Defenders may move only their own heroes, while the three managing ranks may move any
        /// hero.
        /// </summary>
        public bool CanMoveCarrierHeroes(bool isOwnHero)
        {
            return _role == Role.Leader || _role == Role.Officer || _role == Role.Coleader || (_role == Role.Defender && isOwnHero);
        }

        /// <summary>
        /// Any rank, None included, may remove its own heroes; only Leader and Coleader may remove
        /// other members' heroes, so Officer cannot.
        /// </summary>
        public bool CanRemoveCarrierHeroes(bool isOwnHero)
        {
            return _role == Role.Leader || isOwnHero || _role == Role.Coleader;
        }

        public bool CanManageRequests()
        {
            return _role == Role.Leader || _role == Role.Officer || _role == Role.Coleader;
        }

        public bool CanManageWar()
        {
            return _role == Role.Leader || _role == Role.Officer || _role == Role.Coleader;
        }

        /// <summary>
        /// A managing rank may change only members ranked strictly below it, so a Coleader can
        /// change an Officer but not another Coleader or the Leader.
        /// </summary>
        public bool CanChangeRoleTo(ClanMemberRole memberRole)
        {
            if (_role == Role.Leader || _role == Role.Officer || _role == Role.Coleader)
            {
                return IsUpwards(memberRole);
            }
            return false;
        }

        public bool CanChangeSkipWarsState()
        {
            return _role == Role.Leader || _role == Role.Officer || _role == Role.Coleader;
        }

        /// <summary>
        /// Same rule as CanChangeRoleTo: a managing rank removes only members strictly below it.
        /// </summary>
        public bool CanRemove(ClanMemberRole memberRole)
        {
            if (_role == Role.Leader || _role == Role.Officer || _role == Role.Coleader)
            {
                return IsUpwards(memberRole);
            }
            return false;
        }

        public bool CanResearchPerks()
        {
            return _role == Role.Leader || _role == Role.Officer || _role == Role.Coleader;
        }

        /// <summary>
        /// Higher rank compares greater: Leader (0) against Officer (2) gives 1, so an ascending
        /// sort lists Soldier first and Leader last.
        /// </summary>
        public int CompareTo(ClanMemberRole other)
        {
            if (_role == other._role) return 0;
            return _role < other._role ? 1 : -1;
        }

        public override string ToString()
        {
            return _role.ToString().ToLower();
        }

        public override bool Equals(object obj)
        {
            return obj is ClanMemberRole && _role == ((ClanMemberRole) obj)._role;
        }

        public static bool operator ==(ClanMemberRole role1, ClanMemberRole role2)
        {
            if ((object) role1 != null)
            {
                return role1.Equals(role2);
            }
            if ((object)role2 != null)
            {
                return role2.Equals(role1);
            }
            return true;
        }

        public static bool operator !=(ClanMemberRole role1, ClanMemberRole role2)
        {
            return !(role1 == role2);
        }

        public override int GetHashCode()
        {
            return _role.GetHashCode();
        }

        /// <summary>
        /// Looks up the localized text under the lowercase role name and strips every &lt;...&gt;
        /// markup tag from it, so "&lt;b&gt;Leader&lt;/b&gt;" comes back as "Leader".
        /// </summary>
        public string Localize()
        {
            var roleStr = Regex.Replace(Locale.TryGet(_role.ToString().ToLower()), "(\\<(\\/?[^>]+)>)", string.Empty);

            return roleStr;
        }

        /// <summary>
        /// Reads the shared color table; a rank with no entry, such as None or one absent from the
        /// definitions, logs an error.
        /// </summary>
        public Color Color
        {
            get
            {
                Color color = Color.white;
                if (!_roleColors.TryGetValue(_role, out color))
                {
                    Tracer.LogError("Undefined color for role: " + _role);
                }
                return color;
            }
        }

        /// <summary>
        /// Declaration order is rank order: smaller numbers outrank larger ones, and None sits far
        /// below every real rank, so permission and ordering checks treat it as the lowest.
        /// </summary>
        private enum Role
        {
            Leader = 0,
            Coleader = 1,
            Officer = 2,
            Defender = 3,
            Soldier = 4,
            None = 100
        }
    }
}
