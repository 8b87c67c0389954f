#!/usr/bin/env python3
# Stand-in for the kit's MakeWinPEMedia (stubs/windows-tools): "/ISO [/F] <work folder> <iso file>" writes
# the media folder as an ISO through xorriso; "/UFD [/F] <work folder> <drive>" formats the drive, a FAT
# image file named as the drive letter ("E:"), through mkfs.vfat and copies the media onto it with mcopy.
import os
import subprocess
import sys

sys.path.insert(0, os.path.dirname(os.path.realpath(__file__)))
from winpath import unix

args = [a for a in sys.argv[1:] if a.upper() != '/F']
if len(args) != 3 or args[0].upper() not in ('/ISO', '/UFD'):
    print('Error: usage: MakeWinPEMedia /ISO|/UFD [/F] <work folder> <iso file|drive>')
    sys.exit(1)
media = os.path.join(unix(args[1]), 'media')
target = unix(args[2])
if not os.path.isdir(media):
    print('Error: %s holds no media folder' % args[1])
    sys.exit(1)
if args[0].upper() == '/ISO':
    commands = [['xorriso', '-as', 'mkisofs', '-quiet', '-V', 'WINPE', '-o', target, media]]
else:
    if not os.path.isfile(target):
        print('Error: drive %s not found' % args[2])
        sys.exit(1)
    commands = [['mkfs.vfat', '-n', 'WINPE', target], ['mcopy', '-s', '-i', target] + [os.path.join(media, n) for n in os.listdir(media)] + ['::']]
for command in commands:
    if subprocess.run(command, stdout=subprocess.DEVNULL).returncode != 0:
        print('Error: %s failed' % command[0])
        sys.exit(1)
print('Success')
