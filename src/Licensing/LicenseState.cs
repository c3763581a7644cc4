/*
 * Turns the fields of a LicenseState into an activation record. BuildRecord creates a
 * HardwarePayload and fills three LicenseSection objects one after another with key, value and
 * comment triples, adding each finished section to the payload's list before starting the next.
 * Keys and several values come from AppConstants.StringLookup, and most values are the field's
 * ToString text. The caller's two flags choose which of three text forms the machine fingerprint
 * takes, and the attribute table is flattened into one delimited string. HardwareFingerprint holds
 * the fingerprint bytes and hands out copies or hex text of them.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

namespace Licensing
{
    internal sealed partial class ActivationKeyCipher
    {
        internal sealed partial class LicenseState
        {
            /// <summary>
            /// Builds the sections in a fixed order: flags, then terms and dates, then holder
            /// details, so they end up at list positions 0, 1 and 2. Every string field,
            /// Fingerprint and Attributes is dereferenced during the build. If any of them is null,
            /// the call ends with a NullReferenceException and no record is returned. The method
            /// reads the fields and never changes them.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public HardwarePayload BuildRecord(bool perByte, bool alternate)
            {
                // When ShouldSkip returns true, no record is built. HardwarePayload is a class, so
                // default is null, and callers get null rather than an empty payload.
                if (AppConstants.StringLookup.ShouldSkip(640))
                {
                    return default;
                }

                // The payload keeps sections in the order they are added, which is the order of
                // the GetSections calls below.
                HardwarePayload payload = new HardwarePayload();
                // First section. Each AddValue call appends one entry, so entry order here is the
                // order the section holds. Entries are never sorted or merged.
                LicenseSection section =
                    new LicenseSection(AppConstants.StringLookup.GetString(83762));
                // bool.ToString gives "True" or "False", so every flag entry holds one of those
                // two texts.
                section.AddValue(AppConstants.StringLookup.GetString(83798), IsActive.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(83860), IsVerified.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(83916), IsLocked2.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(83966), IsHidden.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(83998), IsReadOnly.ToString(),
                    "");
                // Calling ToString on a string returns the same string but throws on null, so each
                // path and text field must be set before BuildRecord runs.
                section.AddValue(AppConstants.StringLookup.GetString(84038), CachePath.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84074), SecondaryPath.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84094), Summary.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84114), Description.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84142), "", "");
                section.AddValue(AppConstants.StringLookup.GetString(84210), "", "");
                section.AddValue(AppConstants.StringLookup.GetString(84290), IsTaxable.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84332), j29HsToig5.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84372), IsArchived.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84416), IsPinned.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84454), IsShared.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84528), IsExported.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84578), IsImported.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84616), IsSigned.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84662), IsEncrypted.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84698), IsCompressed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84736), IsValidated.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84782), IsApproved.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84820), IsRejected.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84856), IsPublished.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84898), IsScheduled.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84936), IsNotified.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(84968), IsEscalated.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85000), IsFlagged.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85076), IsInsured.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85140), IsMerged.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85190), IsSplit.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85254), IsTemplate.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85318), IsDefault.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85376), IsMandatory.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85422), IsRecurring.ToString(),
                    "");
                // Priority is an int and is written as its decimal text, for example 3 gives "3".
                section.AddValue(AppConstants.StringLookup.GetString(85490), Priority.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85570), IsBillable.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85666), IsGuest.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85752), IsTrial.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85804), IsDraft.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(85856), IsUrgent.ToString(),
                    "");
                // Both the key and the value of this entry and the next come from the lookup, so
                // these two entries do not depend on any field.
                section.AddValue(AppConstants.StringLookup.GetString(85918),
                    AppConstants.StringLookup.GetString(15366), "");
                section.AddValue(AppConstants.StringLookup.GetString(85980),
                    AppConstants.StringLookup.GetString(15298), "");
                section.AddValue(AppConstants.StringLookup.GetString(86036), IsLegacy.ToString(),
                    "");
                section
                    .AddValue(AppConstants.StringLookup.GetString(86128), Label.ToString(), "");
                section.AddValue(AppConstants.StringLookup.GetString(86198), Note.ToString(),
                    "");
                section
                    .AddValue(AppConstants.StringLookup.GetString(86252), Holder.ToString(), "");
                section.AddValue(AppConstants.StringLookup.GetString(86278), BackupPath.ToString(),
                    "");
                section
                    .AddValue(AppConstants.StringLookup.GetString(86318), City.ToString(), "");
                section.AddValue(AppConstants.StringLookup.GetString(86358), ArchivePath.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(86426), Code.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(86476), IsCertified.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(86536), IsExpired.ToString(),
                    "");
                // perByte is tested before alternate, so when both are true the per-byte form is
                // used. All three branches write under the same key, so the section gets exactly
                // one fingerprint entry.
                if (perByte)
                {
                    string text = "";
                    // Each GetBytes call returns a fresh copy of the array, so the loop never
                    // touches the stored bytes. Every byte is formatted with the same looked-up
                    // format string and appended with no separator. With zero bytes the loop body
                    // never runs.
                    for (int i = 0; i < Fingerprint.GetBytes().Length; i++)
                    {
                        text += Fingerprint.GetBytes()[i]
                            .ToString(AppConstants.StringLookup.GetString(79798));
                    }

                    section.AddValue(AppConstants.StringLookup.GetString(86576), text.ToString(),
                        "");
                }
                else if (alternate)
                {
                    // Hex pairs with the dashes removed. For example, bytes 0x1F and 0xA0 give
                    // 1FA0.
                    section.AddValue(AppConstants.StringLookup.GetString(86576),
                        Fingerprint.ToCompactString(), "");
                }
                else
                {
                    // Hex pairs joined by dashes. For example, bytes 0x1F and 0xA0 give 1F-A0.
                    section.AddValue(AppConstants.StringLookup.GetString(86576),
                        Fingerprint.ToString(), "");
                }

                section.AddValue(AppConstants.StringLookup.GetString(86598), Remarks.ToString(),
                    "");
                section
                    .AddValue(AppConstants.StringLookup.GetString(86640), Country.ToString(), "");
                // Flattens Attributes into one value. Each key and each value passes through two
                // Replace calls and is then followed by the separator text from the lookup. The
                // second Replace swaps that same separator text out of the key or value first, so
                // each separator in the result ends a key or a value. Pairs (a, b) and (c, d) give
                // a, sep, b, sep, c, sep, d, sep.
                string attributeText = "";
                // A null Attributes throws here. A Hashtable enumerates in no defined order, so
                // two tables with equal contents can produce the pairs in different orders.
                IDictionaryEnumerator enumerator = Attributes.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    // The two Replace calls run in this order for both key and value. If the first
                    // replacement text contains the separator text, the second call rewrites it
                    // too, so swapping the calls changes the output.
                    attributeText += enumerator.Key.ToString()
                              .Replace(AppConstants.StringLookup.GetString(67612),
                                  AppConstants.StringLookup.GetString(86668))
                              .Replace(AppConstants.StringLookup.GetString(80606),
                                  AppConstants.StringLookup.GetString(86684)) +
                          AppConstants.StringLookup.GetString(80606) + enumerator
                              .Value.ToString()
                              .Replace(AppConstants.StringLookup.GetString(67612),
                                  AppConstants.StringLookup.GetString(86668))
                              .Replace(AppConstants.StringLookup.GetString(80606),
                                  AppConstants.StringLookup.GetString(86684)) +
                          AppConstants.StringLookup.GetString(80606);
                }

                // This Replace runs over the whole joined text, separators included, and only
                // after every pair has been appended.
                attributeText = attributeText.Replace(AppConstants.StringLookup.GetString(86700),
                    AppConstants.StringLookup.GetString(12580));
                // The whole attribute table is stored as this single entry.
                section.AddValue(AppConstants.StringLookup.GetString(86706), attributeText, "");
                section.AddValue(AppConstants.StringLookup.GetString(86764), IsFinal.ToString(),
                    "");
                // GetSections returns the payload's own list, so Add here changes the payload
                // directly. Reassigning the section variable below leaves the added section in the
                // list.
                payload.GetSections().Add(section);
                // Second section: the terms and dates entries.
                section =
                    new LicenseSection(AppConstants.StringLookup.GetString(86828));
                section.AddValue(AppConstants.StringLookup.GetString(86858), IsReviewed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(86908), IsReleased.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(86958), IsConfirmed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87010), IsAudited.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87062), IsConsented.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87124), IsMarked.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87192), IsStarred.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87256), IsWatched.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87322), IsSubscribed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87408), IsPaid.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87466), false.ToString(), "");
                section.AddValue(AppConstants.StringLookup.GetString(87510), IsRegistered.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87548), AllowTrial.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87586), AllowExtension.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87628), IsSettled.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87666), IsPaid.ToString(),
                    "");
                // The date text is year, month and day, each formatted with a looked-up format
                // string and joined in that order with nothing in between. Month and day share one
                // format string.
                section.AddValue(AppConstants.StringLookup.GetString(87708),
                    CreatedOn.Year.ToString(AppConstants.StringLookup.GetString(79806)) + CreatedOn.Month
                        .ToString(AppConstants.StringLookup.GetString(79814)) + CreatedOn.Day
                        .ToString(AppConstants.StringLookup.GetString(79814)), "");
                section.AddValue(AppConstants.StringLookup.GetString(87768), zk78ibINIU.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87816), IsOpen.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87872), IsClosed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87946), State.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(87990), Index.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88034), Offset.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88076), Quantity.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88128), Rank.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88196), GraceCount.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88244), Total.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88302),
                    CreatedOn.Year.ToString(AppConstants.StringLookup.GetString(79806)) + CreatedOn.Month
                        .ToString(AppConstants.StringLookup.GetString(79814)) + CreatedOn.Day
                        .ToString(AppConstants.StringLookup.GetString(79814)), "");
                section.AddValue(AppConstants.StringLookup.GetString(88346), IsSealed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88420), Channel.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88506), IsLocked.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88568), IsEditable.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88640), IsDemo.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88720), IsCollapsed.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88770), IsBlocked.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88824), Edition.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88874), Sequence.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(88924), IsBordered.ToString(),
                    "");
                // Same year, month, day layout as the CreatedOn entries, taken from IssueDate
                // instead.
                section.AddValue(AppConstants.StringLookup.GetString(88988),
                    IssueDate.Year.ToString(AppConstants.StringLookup.GetString(79806)) + IssueDate.Month
                        .ToString(AppConstants.StringLookup.GetString(79814)) + IssueDate.Day
                        .ToString(AppConstants.StringLookup.GetString(79814)), "");
                payload.GetSections().Add(section);
                // Third section: the holder details and colour entries.
                section =
                    new LicenseSection(AppConstants.StringLookup.GetString(89038));
                section.AddValue(AppConstants.StringLookup.GetString(89056), FirstName.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89090), LastName.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89132), Street.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89182), PostalCode.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89222), Province.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89272), "", "");
                section.AddValue(AppConstants.StringLookup.GetString(89344), Phone.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89396), VHo8LBCO53.ToString(),
                    "");
                section.AddValue(AppConstants.StringLookup.GetString(89444), Website.ToString(),
                    "");
                // Colours are written through ColorFormatter.ColorToKeyText, not Color.ToString,
                // so their text form is set there.
                section.AddValue(AppConstants.StringLookup.GetString(89508),
                    ColorFormatter.ColorToKeyText(PrimaryColor), "");
                section.AddValue(AppConstants.StringLookup.GetString(89568),
                    ColorFormatter.ColorToKeyText(SecondaryColor), "");
                section
                    .AddValue(AppConstants.StringLookup.GetString(89624), Footer.ToString(), "");
                payload.GetSections().Add(section);
                // At this point the payload holds exactly the three sections built above.
                return payload;
            }

            // The record's values, declared in the order BuildRecord writes them. Flags section.
            internal bool IsActive;
            internal bool IsVerified;
            internal bool IsLocked2;
            internal bool IsHidden;
            internal bool IsReadOnly;
            internal string CachePath;
            internal string SecondaryPath;
            internal string Summary;
            internal string Description;
            internal bool IsTaxable;
            internal bool j29HsToig5;
            internal bool IsArchived;
            internal bool IsPinned;
            internal bool IsShared;
            internal bool IsExported;
            internal bool IsImported;
            internal bool IsSigned;
            internal bool IsEncrypted;
            internal bool IsCompressed;
            internal bool IsValidated;
            internal bool IsApproved;
            internal bool IsRejected;
            internal bool IsPublished;
            internal bool IsScheduled;
            internal bool IsNotified;
            internal bool IsEscalated;
            internal bool IsFlagged;
            internal bool IsInsured;
            internal bool IsMerged;
            internal bool IsSplit;
            internal bool IsTemplate;
            internal bool IsDefault;
            internal bool IsMandatory;
            internal bool IsRecurring;
            internal int Priority;
            internal bool IsBillable;
            internal bool IsGuest;
            internal bool IsTrial;
            internal bool IsDraft;
            internal bool IsUrgent;
            internal bool IsLegacy;
            internal string Label;
            internal string Note;
            internal string Holder;
            internal string BackupPath;
            internal string City;
            internal string ArchivePath;
            internal string Code;
            internal bool IsCertified;
            internal bool IsExpired;
            /// <summary>
            /// All three fingerprint forms in BuildRecord call into this object, so it must be
            /// non-null before a build.
            /// </summary>
            internal HardwareFingerprint Fingerprint;
            internal string Remarks;
            internal string Country;
            /// <summary>
            /// Each key and each value is turned into text with ToString during the build, so
            /// neither may be null, and a null table throws.
            /// </summary>
            internal Hashtable Attributes;
            internal bool IsFinal;
            // Terms and dates section.
            internal bool IsReviewed;
            internal bool IsReleased;
            internal bool IsConfirmed;
            internal bool IsAudited;
            internal bool IsConsented;
            internal bool IsMarked;
            internal bool IsStarred;
            internal bool IsWatched;
            internal bool IsSubscribed;
            internal bool IsPaid;
            internal bool IsRegistered;
            internal bool AllowTrial;
            internal bool AllowExtension;
            internal bool IsSettled;
            /// <summary>
            /// Supplies the date text of two entries in the terms section.
            /// </summary>
            internal DateTime CreatedOn;
            internal bool zk78ibINIU;
            internal bool IsOpen;
            internal bool IsClosed;
            internal int State;
            internal int Index;
            internal int Offset;
            internal int Quantity;
            internal int Rank;
            internal int GraceCount;
            internal int Total;
            internal bool IsSealed;
            internal string Channel;
            internal bool IsLocked;
            internal bool IsEditable;
            internal bool IsDemo;
            internal bool IsCollapsed;
            internal bool IsBlocked;
            internal string Edition;
            internal int Sequence;
            internal bool IsBordered;
            /// <summary>
            /// Supplies the date text of the last entry in the terms section.
            /// </summary>
            internal DateTime IssueDate;
            // Holder details and colours section.
            internal string FirstName;
            internal string LastName;
            internal string Street;
            internal string PostalCode;
            internal string Province;
            internal string Phone;
            internal string VHo8LBCO53;
            internal string Website;
            /// <summary>
            /// Both colours are converted through ColorFormatter when written. As Color values they
            /// cannot be null.
            /// </summary>
            internal System.Drawing.Color PrimaryColor;
            internal System.Drawing.Color SecondaryColor;
            internal string Footer;
        }

        /// <summary>
        /// The sections of an activation record, kept in the order they are added.
        /// </summary>
        internal sealed class HardwarePayload
        {
            /// <summary>
            /// Created with the payload and never replaced. GetSections hands out this same list,
            /// so sections added through it are seen by every later reader.
            /// </summary>
            private readonly ArrayList sections = new ArrayList();

            /// <summary>
            /// Returns the list itself, not a copy. BuildRecord adds its sections through this
            /// reference.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ArrayList GetSections()
            {
                return sections;
            }
        }

        /// <summary>
        /// One named section of an activation record: its entries (key, value, comment) in the
        /// order they are added.
        /// </summary>
        internal sealed class LicenseSection
        {
            /// <summary>
            /// Set once in the constructor.
            /// </summary>
            private readonly string name;
            /// <summary>
            /// Each entry is a three-element string array holding key, value and comment at indexes
            /// 0, 1 and 2.
            /// </summary>
            private readonly ArrayList entries = new ArrayList();

            [MethodImpl(MethodImplOptions.NoInlining)]
            public LicenseSection(string name)
            {
                this.name = name;
            }

            /// <summary>
            /// Appends without looking for an existing key, so a key added twice gives two entries,
            /// both kept in call order. Null arguments are stored as given.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public void AddValue(string key, string value, string comment)
            {
                entries.Add(new string[] { key, value, comment });
            }
        }

        /// <summary>
        /// The machine fingerprint of a licence record: its bytes, and their hex text with dashes
        /// (ToString) or without (ToCompactString).
        /// </summary>
        internal sealed class HardwareFingerprint
        {
            /// <summary>
            /// Holds the array passed to the constructor by reference, without copying it. A caller
            /// that changes that array afterwards therefore changes the fingerprint and every text
            /// form of it.
            /// </summary>
            private readonly byte[] bytes;

            [MethodImpl(MethodImplOptions.NoInlining)]
            public HardwareFingerprint(byte[] bytes)
            {
                this.bytes = bytes;
            }

            /// <summary>
            /// Returns a clone, so callers cannot change the stored bytes. Each call allocates a
            /// new array of the same length.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public byte[] GetBytes()
            {
                return (byte[])bytes.Clone();
            }

            /// <summary>
            /// BitConverter writes each byte as two uppercase hex digits joined by dashes. Removing
            /// the dashes leaves two characters per byte, so 0x1F, 0xA0, 0x05 give 1FA005. A null
            /// array makes BitConverter throw ArgumentNullException.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public string ToCompactString()
            {
                return BitConverter.ToString(bytes).Replace("-", "");
            }

            /// <summary>
            /// Dash-joined form, three characters per byte less one. For example, 0x1F, 0xA0, 0x05
            /// give 1F-A0-05, which is 8 characters for 3 bytes.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public override string ToString()
            {
                return BitConverter.ToString(bytes);
            }
        }
    }
}
