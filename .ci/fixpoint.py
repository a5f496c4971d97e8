#!/usr/bin/env python3
"""Recomputes the out-of-build list of src/Jalribex.csproj: starts with every file in, builds, takes out the
files with errors, and repeats until the build is clean. Usage: fixpoint.py [repo root] [--keep] (--keep: start from
the current list instead of from nothing). Groups the list by folder with the missing names as the reason."""
import collections, os, re, subprocess, sys
root = os.path.abspath(next((a for a in sys.argv[1:] if not a.startswith('--')), '.'))
proj = os.path.join(root, 'src', 'Jalribex.csproj')
START, END = '  <!-- out of the build: begin -->', '  <!-- out of the build: end -->'
text = open(proj).read()
if START not in text:
    text = text.replace('</Project>', START + '\n' + END + '\n</Project>')
head, rest = text.split(START, 1)
old, tail = rest.split(END, 1)
excluded = set(re.findall(r'<Compile Remove="([^"]+)"', old)) if '--keep' in sys.argv else set()
reasons = collections.defaultdict(collections.Counter)
err_re = re.compile(r'^(.*?\.cs)\(\d+,\d+\): error (CS\d+): (.*?) \[')

def write(groups_text):
    open(proj, 'w').write(head + START + '\n' + groups_text + END + tail)

def render():
    groups = collections.defaultdict(list)
    for f in sorted(excluded):
        parts = f.split('/')
        groups['/'.join(parts[:3]) if len(parts) > 3 else '/'.join(parts[:-1]) or '.'].append(f)
    out = []
    for g, fs in sorted(groups.items()):
        c = collections.Counter()
        for f in fs: c.update(reasons.get(f, {}))
        why = ', '.join(n for n, _ in c.most_common(8)) or 'files it depends on are out of the build'
        out.append('  <!-- %s: waits for %s -->\n  <ItemGroup>\n%s  </ItemGroup>\n' % (
            g, why, ''.join('    <Compile Remove="%s" />\n' % f for f in fs)))
    return ''.join(out)

first = True
while True:
    write(render())
    r = subprocess.run(['dotnet', 'build', proj, '-v', 'q', '-nologo', '-clp:NoSummary'] + ([] if first else ['--no-restore']),
                       capture_output=True, text=True, cwd=root)
    if first:
        os.makedirs('/tmp/fixpoint', exist_ok=True)
        open('/tmp/fixpoint/%s.log' % os.path.basename(root), 'w').write(r.stdout)
    open('/tmp/fixpoint/%s.all.log' % os.path.basename(root), 'w' if first else 'a').write(r.stdout)
    first = False
    bad = {}
    for line in r.stdout.splitlines():
        m = err_re.match(line.strip())
        if not m: continue
        path = os.path.relpath(m.group(1), os.path.join(root, 'src'))
        if path.startswith('..'):
            print('error outside src:', line.strip()); sys.exit(1)
        name = re.search(r"'([^']+)'", m.group(3))
        bad.setdefault(path, collections.Counter())[name.group(1) if name else m.group(2)] += 1
    if not bad:
        if r.returncode != 0:
            print(r.stdout[-3000:]); sys.exit(1)
        break
    for f, c in bad.items():
        excluded.add(f); reasons[f].update(c)
    print('excluded %d more (%d out)' % (len(bad), len(excluded)), flush=True)
# the tests: take out the test files that don't compile against what is in the build
tproj = os.path.join(root, 'tests', 'Jalribex.Tests.csproj')
if os.path.exists(tproj):
    ttext = open(tproj).read()
    if START not in ttext:
        ttext = ttext.replace('</Project>', START + '\n' + END + '\n</Project>')
    th, tr = ttext.split(START, 1)
    tt = tr.split(END, 1)[1]
    tex = set()
    while True:
        open(tproj, 'w').write(th + START + '\n' + ('  <!-- test files whose subjects are out of the build -->\n  <ItemGroup>\n' + ''.join('    <Compile Remove="%s" />\n' % f for f in sorted(tex)) + '  </ItemGroup>\n' if tex else '') + END + tt)
        r = subprocess.run(['dotnet', 'build', tproj, '-v', 'q', '-nologo', '-clp:NoSummary'], capture_output=True, text=True, cwd=root)
        bad = set()
        for line in r.stdout.splitlines():
            m = err_re.match(line.strip())
            if m:
                path = os.path.relpath(m.group(1), os.path.join(root, 'tests'))
                if path.startswith('..'): print('error outside tests:', line.strip()); sys.exit(1)
                bad.add(path)
        if not bad: break
        tex |= bad
    if tex: print('test files out:', ' '.join(sorted(tex)))
total = sum(1 for d, _, fs in os.walk(os.path.join(root, 'src')) if '/obj' not in d and '/bin' not in d for f in fs if f.endswith('.cs'))
print('in the build: %d of %d files' % (total - len(excluded), total))
