#!/usr/bin/env python3
# Writes the MARC-8 character set classes and src/EastAsian.txt from the MARC-8 code
# tables that Debian's libmarc-charset-perl ships (apt-get install libmarc-charset-perl).
# Run from 004_meUTF2MARC: python3 tools/make_tables.py
import subprocess, unicodedata

DUMP = r'''
use MARC::Charset::Table; use Storable qw(thaw);
my $db = MARC::Charset::Table->new()->db();
while (my ($k, $v) = each %$db) {
  next unless $k =~ /:/;
  my $c = thaw($v);
  print join("\t", $c->charset, uc $c->marc, uc $c->ucs, uc($c->alt // ''), $c->is_combining ? 1 : 0), "\n";
}
'''
rows = [l.split('\t') for l in subprocess.run(['perl', '-e', DUMP], capture_output=True,
        text=True, check=True).stdout.splitlines()]
sets = {}
for cs, marc, ucs, alt, comb in rows:
    sets.setdefault(cs, []).append((int(marc, 16), int(ucs, 16), int(alt, 16) if alt else None, comb == '1'))
for v in sets.values():
    v.sort()

HEAD = '''using System;
using System.Collections;

namespace meUTF2MARC
{
\t/// <summary>
\t/// %s character set mapping.
\t/// </summary>
\tpublic class %s%s
\t{
\t\t/// <summary>
\t\t/// %s
\t\t/// </summary>
\t\tprivate Hashtable hashChars = new Hashtable (%d);
\t\tpublic %s()
\t\t{
'''
TAIL = '''\t\t}
\t\t#region ICharSet Members

\t\t/// <summary>
\t\t/// Returns the set's code byte. On a miss f is '\\0' and the result is false.
\t\t/// </summary>
\t\tpublic bool Character_Lookup(char c, out char f)
\t\t{
\t\t\tif (hashChars.ContainsKey(c))
\t\t\t{
\t\t\t\tf = (char)hashChars[c];
\t\t\t\treturn true;
\t\t\t}
\t\t\tf = '\\0';
\t\t\treturn false;
\t\t}

\t\t#endregion
\t}
}
'''

def add(u, m):
    return '\t\t\thashChars.Add(Convert.ToChar(%d),Convert.ToChar(%d));\n' % (u, m)

def write_set(cls, title, cs, note):
    out = HEAD % (title, cls, ':ICharSet', note, 128, cls)
    for marc, ucs, alt, comb in sets[cs]:
        out += add(ucs, marc)
    open('src/%s.cs' % cls, 'w').write(out + TAIL)

note = 'Maps a Unicode char to its one-byte code in this set, as the set is written in G0.'
write_set('ArabicBasic', 'Basic Arabic', '33', note)
write_set('ArabicExtended', 'Extended Arabic', '34', note)
write_set('Greek', 'Basic Greek', '53', note)
write_set('Hebrew', 'Basic Hebrew', '32', note)
write_set('Subscripts', 'Subscript', '62', note)
write_set('Superscripts', 'Superscript', '70', note)

# ANSEL (extended Latin) always sits in G1, so its codes are written with the high bit set.
# The right halves of the double marks map to 0: CharacterFactory writes them itself after
# the base character when it meets the left half.
ansel = {}
out = HEAD % ('ANSEL (extended Latin)', 'ANSEL', ':ICharSet', 'Maps a Unicode char to its code in G1 (0xA1 to 0xFE). The two right halves of the double\n\t\t/// marks map to 0, since CharacterFactory writes them along with the left half.', 128, 'ANSEL')
for marc, ucs, alt, comb in sets['45']:
    code = marc + 0x80 if marc < 0x80 else marc
    if code in (0xEC, 0xFB):
        code = 0
    for u in (ucs, alt):
        if u is not None and u not in ansel:
            ansel[u] = (code, comb)
            out += add(u, code)
open('src/ANSEL.cs', 'w').write(out + TAIL)

# Latin: basic Latin as itself, and precomposed letters as MARC-8 writes them with basic and
# extended Latin alone: the combining marks first, in Unicode order, then the base letter.
def split(ch):
    u = ord(ch)
    if u < 0x80 or (u in ansel and not ansel[u][1] and ansel[u][0]):
        return ch if u < 0x80 else chr(ansel[u][0]), []
    d = unicodedata.decomposition(ch)
    if not d or d.startswith('<'):
        return None
    parts = [chr(int(x, 16)) for x in d.split()]
    r = split(parts[0])
    if r is None:
        return None
    marks = list(r[1])
    for p in parts[1:]:
        if ord(p) not in ansel or not ansel[ord(p)][1]:
            return None
        marks.append(chr(ansel[ord(p)][0]))
    return r[0], marks

def cs(s):
    return '"' + ''.join(c if 0x20 <= ord(c) < 0x7F and c not in '"\\' else '\\u%04X' % ord(c) for c in s) + '"'

latin = [(u, chr(u)) for marc, u, alt, comb in sets['42']]
for u in range(0x80, 0x10000):
    if u in ansel or unicodedata.category(chr(u)) == 'Cs':
        continue
    r = split(chr(u))
    if r is not None:
        latin.append((u, ''.join(r[1]) + r[0]))
out = (HEAD % ('Latin', 'Latin', '', 'Maps a Unicode char to the MARC-8 bytes that write it in basic and extended Latin: basic\n\t\t/// Latin as itself, and a precomposed letter as its combining marks followed by its base.', 2048, 'Latin')).split('\t\t#region')[0]
for u, s in latin:
    out += '\t\t\thashChars.Add(Convert.ToChar(%d),%s);\n' % (u, cs(s))
out += '''\t\t}

\t\t/// <summary>
\t\t/// Returns the bytes for c. On a miss f is "" and the result is false.
\t\t/// </summary>
\t\tpublic bool Character_Lookup(char c, out string f)
\t\t{
\t\t\tif (hashChars.ContainsKey(c))
\t\t\t{
\t\t\t\tf = (string)hashChars[c];
\t\t\t\treturn true;
\t\t\t}
\t\t\tf = "";
\t\t\treturn false;
\t\t}
\t}
}
'''
open('src/Latin.cs', 'w').write(out)

# EACC: one row per code, "MARC,UCS,ALT" as EastAsian.cs reads it. Codes whose Unicode value
# lies beyond U+FFFF are left out: the reader keys on one char.
with open('src/EastAsian.txt', 'w', newline='\n') as f:
    for marc, ucs, alt, comb in sets['31']:
        if ucs <= 0xFFFF:
            f.write('%06X,%04X,%s\n' % (marc, ucs, '%04X' % alt if alt else ''))
