#!/usr/bin/env python3
"""Заглушка ОПИУМа: пишет пример документа для OpiumStandIn.exe.

python3 make-sample.py ФАЙЛ
Два волновых канала "Акустика1" и "Акустика2" (Дискретно = 4 мкс, 420 отсчетов, 300 глубин),
первое вступление меняется с глубиной, во втором канале позже; кривая "T1P" с пропусками.
"""
import math, random, sys

EMPTY = -999.25
ROWS, SAMPLES, DISCRET = 300, 420, 4
random.seed(1)

def trace(arrival):
    out = []
    for k in range(SAMPLES):
        v = random.uniform(-5, 5)
        if k >= arrival:
            t = k - arrival
            v += 1000 * math.exp(-t / 60) * math.sin(2 * math.pi * t / 16)
        out.append("%.1f" % v)
    return " ".join(out)

depth = [1000 + i * 0.1 for i in range(ROWS)]
arrival1 = [int(80 + 15 * math.sin(i / 30)) for i in range(ROWS)]
arrival2 = [a + int(25 + 5 * math.sin(i / 20)) for i, a in enumerate(arrival1)]

with open(sys.argv[1], "w", encoding="utf-8") as f:
    f.write("EMPTY %g\n" % EMPTY)
    for name, arrivals in (("Акустика1", arrival1), ("Акустика2", arrival2)):
        f.write("ACS %s\nPRM Дискретно %d\n" % (name, DISCRET))
        for d, a in zip(depth, arrivals):
            f.write("%.1f %s\n" % (d, trace(a)))
    f.write("CRV T1P\n")
    for i, (d, a) in enumerate(zip(depth, arrival1)):
        f.write("%.1f %g\n" % (d, EMPTY if i % 17 == 0 else (a + 4) * DISCRET))
